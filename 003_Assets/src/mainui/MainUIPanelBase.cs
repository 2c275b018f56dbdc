/*
 * Main-UI panels add themselves to a shared static list when constructed, each carrying its mode
 * flags; ShowByMode hides a panel, then shows it again after OnPreShow only when those flags
 * overlap the requested mode.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;

namespace mainui
{
    internal abstract class MainUIPanelBase : MyPanel2
    {
        public static List<MainUIPanelBase> _main_ui_list;

        protected MainUIMode _my_mode;

        private MainUIMode _cur_mode;

        // 每个主界面面板登记自己显示的模式, MainUIControl.ShowByMode 按模式显示 _main_ui_list 中的面板
        protected MainUIPanelBase(MainUIMode my_mode)
        {
            _my_mode = my_mode;
            _main_ui_list.Add(this);
        }

        virtual protected void OnPreShow(MainUIMode ui_mode, MainButtonMode btn_mode)
        { }

        public void ShowByMode(MainUIMode ui_mode, MainButtonMode btn_mode)
        {
            _cur_mode = ui_mode;
            // Flag-overlap test: a panel whose mode combines two flags turns on when either one is
            // requested.
            bool isOn = (_my_mode & ui_mode) != MainUIMode.None;
            base.Hide();

            if (isOn)
            {
                OnPreShow(ui_mode, btn_mode);
                base.Show();
            }
        }

        static MainUIPanelBase()
        {
            _main_ui_list = new List<MainUIPanelBase>();
        }
    }
}
