/*
 * Notice panel built on MyPanel2 from the "banshu_panel" resource. It stays up across scene
 * changes, fades in by alpha, and its back-key handler just returns true.
 */
using UnityEngine;

namespace BaseLoader
{
    public class BanShuNotice : mygui2.MyPanel2
    {
        public BanShuNotice()
            : base("banshu_panel", false, 3000)
        {
            _show_mode = mygui2.ShowMode.UnloadBeforeShow;
            _depth = 8000;//解决介绍说明遮挡
            _hide_when_leave_scene = false;
            _show_effect = mygui2.ShowEffect.Alpha;
        }

        public override bool OnPressBack()
        {
            return true;
        }

    }
}
