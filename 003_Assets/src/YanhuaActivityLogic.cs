/*
 * Drives a fireworks activity panel from the activity info held in the main city model. Each time
 * the panel is shown, UpdateUI writes the score text and progress bar, starts a countdown
 * coroutine to the end time, and fills a list with one reward item per chest id. While the
 * activity is not over, the chest button is visible and shakes once progress nears completion.
 * Clicking that button only shows a tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

internal class YanhuaActivityLogic : UILogic
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public YanhuaActivityLogic()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        // The info is read from the main city model; when it is null, only a tip is shown and none
        // of the panel is updated.
        PackFireworksActivity.B2C_FIREWORKS_ACTIVITY_INFO yanhuaActivityInfo = PluginMM.mainCity.model.ActivityYanhuaInfo;
        if (yanhuaActivityInfo != null)
        {
            int end_time = yanhuaActivityInfo.end_time;
            StartTask("task_time", _UpdateTime(end_time));
            SetText("txt_score", Lang.GetString("activity_yanhua_score", new object[2]
            {
                (object) yanhuaActivityInfo.cur_score,
                (object) yanhuaActivityInfo.need_score
            }));
            // The float casts avoid integer division, e.g. 19 of 20 gives 0.95, which reaches the
            // shake threshold below.
            float num = (float)yanhuaActivityInfo.cur_score / (float)yanhuaActivityInfo.need_score;
            FindChild<ClipSlider>("liuguang", false, true).Value = num;
            if (!yanhuaActivityInfo.is_over)
            {
                SetActive("baoxiang_get", true);
                // The shake runs as the named task "task_anim" only at 0.95 or more; below that,
                // any running shake task is stopped.
                if (num >= 0.95f)
                    StartTask("task_anim", _ShakeBtn());
                else
                    StopTask("task_anim");
            }
            else
            {
                SetActive("baoxiang_get", false);
            }
            List lst = FindChild<List>("lst", false, true);
            List<EquipItem> items = new List<EquipItem>();
            // Each chest id becomes one EquipItem with a stack of 1, which the list renders
            // through OnInitItem.
            foreach (int current in yanhuaActivityInfo.baoxiang_ids)
            {
                EquipItem equipItem = new EquipItem();
                equipItem.equip_id = current;
                equipItem.stack_num = 1;
                items.Add(equipItem);
            }
            lst.UpdateItems<EquipItem>(items, new Action<GameObject, EquipItem>(this.OnInitItem), 0);
        }
        else
        {
            BaseMM.notice.ShowTip("", false, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnInitItem(GameObject item, EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _UpdateTime(int end_time)
    {
        GameObject txtTime = FindChild("", false, true);
        while (true)
        {
            // Remaining time is measured against server time, so the device clock does not affect
            // it.
            int leftTime = end_time - TimeUtils.GetServerTimeSec();
            if (leftTime <= 0)
            {
                SetAcitivtyEnd(true);
                txtTime.SetText(TimeUtils.Format_Time_By_Seconds(0, true));
                yield break;
            }
            // 86400 is seconds per day, e.g. 90000 seconds left gives 1 day and the days text;
            // under a day, the full formatted time is shown.
            int days = leftTime / 86400;
            if (days <= 0)
                txtTime.SetText(TimeUtils.Format_Time_By_Seconds(leftTime, true));
            else
                txtTime.SetText(Lang.GetString("", new object[1] { (object)days }));
            // The loop recalculates after this yield and ends only through the yield break once
            // time runs out.
            yield return (object)500;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetAcitivtyEnd(bool end)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _ShakeBtn()
    {
        // Waits for a single shake tween on the chest button's transform, so the task finishes
        // after one shake.
        yield return (object)Task.Call(TweenUtils.Shake(FindChild("baoxiang_get", false, true).transform, 10f, 0.3f, (TweenUtils.CheckHandler)null, true, (easing.EaseFunc)null));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if (id == null)
            return;
        // Only the chest button id is handled; other ids are ignored.
        if (id == "baoxiang_get")
            BaseMM.notice.ShowTip(Lang.GetString("activity_yanhua_getted"), false, false);
    }
}
