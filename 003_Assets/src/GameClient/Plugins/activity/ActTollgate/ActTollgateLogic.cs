/*
 * Shows one batch of an activity's stages, ten slots per page, and marks which stages are cleared,
 * which one can be challenged next, and which are locked, plus a countdown to the activity's end.
 * OnShow sends a request through the shared model and draws from whatever the model already holds;
 * UpdateUI redraws each time the model raises its main-info event. A click then checks the stage
 * against the same cleared list and the cur_tollgate field that UpdateUI set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class ActTollgateLogic : UILogic
{
    private ActTollgateModel _model;

    /// <summary>
    /// Scene id of the first uncleared stage on the shown page, or 0 if every stage there is
    /// cleared; OnClick lets only this stage start a fight.
    /// </summary>
    private int cur_tollgate;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        _model = PluginMM.acttollgate.model;
        // UpdateUI runs again whenever the model receives the main info, so the reply to the
        // request sent in OnShow refreshes the slots.
        _model.OnRecvActTollgateMain += UpdateUI;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // The reply arrives later through the event, so UpdateUI draws from cached data now and
        // simply returns if none has arrived yet.
        _model.SendC2M_ACT_TOLLGATE_MAIN();
        UpdateUI();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        if (_model._act_tollgate_info == null || _model._act_tollgate_main == null)
        {
            return;
        }

        List<ActTollgate> batchinfo = DB.ActTollgateList.FindAll(x => 
        {
            if (x.batch_id == _model._act_tollgate_info.batch_id)
            {
                return true;
            }
            return false;
        });

        // The comparer sorts by order_by ascending and never returns 0, so equal keys still get an
        // order.
        batchinfo.Sort((item1, item2) => 
        {
            if (item1.order_by >= item2.order_by)
                return 1;
            else
                return -1;
        });

        int page_size = 10;
        // The page is picked from the cleared count, capped at the last index. With 13 cleared and
        // 25 stages, min(13, 24) / 10 gives page 1, which shows entries 10 to 19. For an empty
        // batch, -1 / 10 truncates to 0, so every slot is hidden.
        int page = Math.Min(_model._act_tollgate_main.scene_id_list.Count, batchinfo.Count - 1) / page_size;

        mygui_ext.SetRawImage(FindChild("Anchor_L/raw_cur/font"), "huoban/c" + (page + 1));

        cur_tollgate = 0;
        int i;
        for (i = page * page_size; i < page * page_size + page_size; ++i)
        {
            // Maps the entry index to slot names raw_bg1 to raw_bg10.
            int j = i % page_size + 1;
            GameObject item = FindChild("raw_bg" + j);
            if (i >= batchinfo.Count)
            {
                item.SetActive(false);
                continue;
            }

            item.SetActive(true);
            mygui_ext.SetData(item, batchinfo[i]);

            bool locked = false;
            // Find returns 0 when no id matches, so a scene counts as cleared only if its id is in
            // the list and greater than 0.
            if (_model._act_tollgate_main.scene_id_list.Find(x => x == batchinfo[i].scene_id) > 0)
            {
                ClearEffect(item);
                PlayEffect("ui_cike_jiantou01", item, Vector2.zero, 0f, -5);
            }
            else
            {
                // Only the first uncleared stage on this page stays enabled; later uncleared ones
                // are grayed out and their buttons are disabled.
                if (cur_tollgate != 0)
                {
                    locked = true;
                }
                else
                {
                    cur_tollgate = batchinfo[i].scene_id;
                }
                ClearEffect(item);
            }

            if (!locked)
            {
                item.GetComponent<Button>().enabled = true;
                ugui_ext.SetGray(item.GetComponent<Image>(), false);
            }
            else
            {
                item.GetComponent<Button>().enabled = false;
                ugui_ext.SetGray(item.GetComponent<Image>(), true);
            }
        }

        // The countdown starts once and keeps running across later refreshes, so it is not started
        // twice.
        if (IsTaskRuning("ActTollgateLogic_Update_Time"))
        {
            return;
        }
        StartTask("ActTollgateLogic_Update_Time", _UpdateTime(_model._act_tollgate_info.end_time));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.Collections.IEnumerator _UpdateTime(int end_time)
    {
        GameObject notice = FindChild("notice");

        while (true)
        {
            // Counts down against server time. Once it reaches zero it shows zero and stops.
            int totalSeconds = end_time - TimeUtils.GetServerTimeSec();

            if (totalSeconds <= 0)
            {
                mygui_ext.SetText(notice, "活动倒计时 " + TimeUtils.Format_Time_By_Seconds(0, true));
                break;
            }

            mygui_ext.SetText(notice, "活动倒计时 " + TimeUtils.Format_Time_By_Seconds(totalSeconds, true));

            yield return 200;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    // 备注: 只处理自己有的控件
    protected override void OnClick(string id)
    {
        if (id.StartsWith("raw_bg"))
        {
            ActTollgate data = mygui_ext.FindData<ActTollgate>(_cur_sender);
            if (data == null)
            {
                return;
            }

            // Uses the same Find test as UpdateUI, so a stage shown as cleared gives the ended
            // tip.
            if (_model._act_tollgate_main.scene_id_list.Find(x => x == data.scene_id) > 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("act_tollgate_end"), false, false);
            }
            else
            {
                // Starts the NPC dialogue, with lines split on '|', and then opens the detail
                // panel for the current stage; any other uncleared stage tells the player to win
                // the earlier stages first.
                if (cur_tollgate == data.scene_id)
                {
                    //迎战
                    string[] npc_dialog = data.npc_dialog.Split('|');
                    ActTollgateTalkPanel.ShowPanel(data.res_id, npc_dialog, (Action)(()=>{
                        ActTollgateDetailPanel.ShowPanel(data);
                    }));
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("act_tollgate_win_before"), false, false);
                }
            }
        }
    }
}
