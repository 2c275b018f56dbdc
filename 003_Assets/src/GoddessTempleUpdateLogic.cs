/*
 * A UI logic whose handlers are empty; showing it only runs an update that returns when the logic
 * is not visible.
 */
using UnityEngine;
using mygui2;
using entity;
using UnityEngine.UI;

public class GoddessTempleUpdateLogic : UILogic
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        updateview();
    }

    // 更新显示
    private void updateview()
    {
        if (!Visible) return;
    }

    //处理事件
    protected override void OnClick(string id)
    {
    }
}
