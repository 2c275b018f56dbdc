/*
 * Shows a countdown to the next task and three equipment icons. A coroutine started on show
 * refreshes the time label until no seconds remain, then asks the task guide to update. The task
 * button moves to the next task area while time remains, otherwise opens the map, then hides the
 * panel.
 */
using mygui2;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LinweiGuidePanel : MyPanel2
{
    LinWeiTaskModel _model;
    Button _btn;

    protected override void OnInit()
    {
        _model = PluginMM.linwei_task.model;
        _btn = FindChild<Button>("btn_task");
    }
    protected override void OnShow()
    {
        base.StartTask("_UpdateNextTaskTime", _UpdateNextTaskTime());

        equip_ext.SetEquipItemUI(FindChild("img_mz2"), 21010020);
        equip_ext.SetEquipItemUI(FindChild("img_mz1"), 21011602);
        equip_ext.SetEquipItemUI(FindChild("rt_grid_item_icon"), 21010038);
    }
    int GetNextTaskLeftSecond()
    {
        // Zero or negative means no task is scheduled.
        bool hasTask = _model.NextTaskTime > 0;
        if (!hasTask)
            return 0;
        // NextTaskTime is in seconds, so server milliseconds are divided by 1000; NextTaskTime
        // 1000 at now 990 leaves 10, and a past time clamps to 0.
        int now = (int)(TimeUtils.GetServerTimeMs()/1000);
        int sec =  _model.NextTaskTime - now;
        if (sec < 0)
            sec = 0;
        return sec;
    }
    IEnumerator _UpdateNextTaskTime()
    {
        while (true)
        {
            int sec = GetNextTaskLeftSecond();
            if (sec <= 0)
                break;
            SetText("txt_time", Lang.GetString("NEXT_TASK_LEFT_SECOND", sec));
            yield return 500;
        }
        PluginMM.task_guide.UpdateGuide();
    }
    protected override void OnClick(string id)
    {
        bool isButtonEntrance = id == "btn_task";
        if (isButtonEntrance)
        {
            bool hasTask = GetNextTaskLeftSecond() > 0;
            if (hasTask)
            {
                PluginMM.linwei_task.MoveToNextTaskArea();
            }
            else
            {
                PluginMM.outdoor.ClickMap();
            }
            Hide();
            return;
        }

        bool isGoto = id == "btn_goto";
        if (isGoto)
        {
            Hide();
        }
    }
    public bool CanClickGoto()
    {
        return _btn != null && _btn.interactable;
    }
}
