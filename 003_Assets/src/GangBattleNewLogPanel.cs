/*
 * Shows a gang battle log as one flat list. On show it subscribes to the model's log update event,
 * requests the log and draws whatever is already cached; on hide it unsubscribes. UpdateUI turns
 * each battle record into a header row holding status, date and num, then one row for each
 * non-null gang entry. SetVSItemData tells the two row kinds apart by whether date has a value. It
 * stripes backgrounds with the shared _idx counter, which UpdateUI resets before each redraw.
 */
using PackGangBattleNew;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using System;
using System.Collections.Generic;

internal class GangBattleNewLogPanel : MyPanel2
{
    private GangBattleNewControl _battle_new_ctrl;
    private int _idx;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        // Subscribing before the request means the reply's update event triggers a redraw, while
        // the direct UpdateUI call shows cached data meanwhile.
        _battle_new_ctrl.model.OnBattleVSLogUpdate += UpdateUI;
        _battle_new_ctrl.model.SendGetVSLog();
        UpdateUI();
    }

    protected override void OnHide()
    {
        _battle_new_ctrl.model.OnBattleVSLogUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }

        List list = FindChild<List>("list", false, true);
        List<gang_battle_vs> list1 = new List<gang_battle_vs>();
        if (_battle_new_ctrl.model.battle_vs_log_info != null)
        {
            foreach (gang_battle_vs info in _battle_new_ctrl.model.battle_vs_log_info.vs_list)
            {
                gang_battle_vs item = new gang_battle_vs();
                item.status = info.status;
                item.date = info.date;
                item.num = info.num;
                list1.Add(item);

                if (info.gang_info_1 != null)
                {
                    item = new gang_battle_vs();
                    item.gang_info_1 = info.gang_info_1;
                    list1.Add(item);
                }
                if (info.gang_info_2 != null)
                {
                    item = new gang_battle_vs();
                    // The second and third gang entries are also stored in gang_info_1, so the row
                    // setter reads gang data from a single field.
                    item.gang_info_1 = info.gang_info_2;
                    list1.Add(item);
                }
                if (info.gang_info_3 != null)
                {
                    item = new gang_battle_vs();
                    item.gang_info_1 = info.gang_info_3;
                    list1.Add(item);
                }
            }
        }

        // Resetting here makes striping restart at the first row on every redraw, assuming rows
        // are set in list order.
        this._idx = 0;
        list.UpdateItems<gang_battle_vs>(list1, new Action<GameObject, gang_battle_vs>(this.SetVSItemData), 0);
    }

    private void SetVSItemData(GameObject go_item, gang_battle_vs vs_item)
    {
        // All children are hidden first, so only the labels for this row kind are turned back on.
        go_item.SetChildsActive(false);

        if (vs_item.date.HasValue)
        {
            string s_date = vs_item.date.ToString();
            // The date is split as 4, 2 and 2 digits, so 12345678 becomes "1234-56-78"; shorter
            // values would make Substring throw.
            s_date = s_date.Substring(0, 4) + "-" + s_date.Substring(4, 2) + "-" + s_date.Substring(6, 2);
            // Status 1 picks one label and any other status picks the other.
            string s_score = (vs_item.status == 1) ? Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0xefec)) : Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(0xefaa));
            string s_name = Lang.GetString("gang_battle_vs_log_title", new object[] { s_date, vs_item.num, s_score });
            go_item.FindChild("name_lab", false, true).SetTextAndActive(s_name);
        }
        else
        {
            gang_info_2_vslist gang_battle_info_ = vs_item.gang_info_1;
            int? new_score = gang_battle_info_.new_score;
            // The shown score is new_score when present, else score; with new_score 120 and score
            // 100, it shows 120 and a change of 20, while a missing new_score gives a change of 0.
            int cur_scoreA = new_score.HasValue ? new_score.GetValueOrDefault() : gang_battle_info_.score;
            go_item.FindChild("group_lab", false, true).SetTextAndActive(gang_battle_info_.gang_title.ToString());
            go_item.FindChild("score_lab", false, true).SetTextAndActive(cur_scoreA.ToString());
            int cur_scoreB = cur_scoreA - gang_battle_info_.score;
            go_item.FindChild("score_change_lab", false, true).SetTextAndActive(cur_scoreB.ToString());
            go_item.FindChild("rank_lab", false, true).SetTextAndActive(gang_battle_info_.rank.ToString());
        }

        // The background shows on rows 0, 2, 4 and so on, counting header and gang rows together.
        go_item.FindChild("bg", false, true).SetActive(this._idx % 2 == 0);
        this._idx++;
    }
}
