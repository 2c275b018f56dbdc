/*
 * Shows reward tiers from DB.FinalWarRewardList as nested lists. Each row is one rank range and
 * holds an inner list of items. InitCSV rebuilds two tier lists on every show, sorting entries by
 * subid. The right toggle group picks which list is drawn. OnChange copies the selected toggle id
 * into _current_select, and UpdateRewardInfo compares that id with DIANFENG. Any id other than
 * DIANFENG shows the second list. OnHide resets the top toggle and drops both lists, which the
 * next OnShow builds again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using entity;
using mygui2;

public class MoriHelpPanel : MyPanel2
{
    public class PanelRewardInfo
    {
        public string title;
        public List<EquipItem> rewards;
    }

    private List<PanelRewardInfo> _data_list_dianfeng;
    private List<PanelRewardInfo> _data_list_qiansao;

    /// <summary>
    /// These strings are also the toggle item ids, since _current_select takes GetSelectedItemId
    /// and is compared with them.
    /// </summary>
    private static string DIANFENG = "towar_rank_title_1";
    private static string QIANSAO = "towar_rank_title_2";

    /// <summary>
    /// Found on the first UpdateRewardInfo call and reused after that.
    /// </summary>
    private List _item_list;
    private ToggleGroup _right_toggle;

    private string _current_select;


    protected override void OnShow()
    {

        InitCSV();

        ToggleGroup top_toggle = FindChild<ToggleGroup>("Toggle_Top");

        _right_toggle = FindChild<ToggleGroup>("Toggle_Right");

        top_toggle.SelectItemById("ruler1");

        // Each show starts on the first group, whatever was selected before hiding.
        _current_select = DIANFENG;
        _right_toggle.SelectItemById(_current_select);

        UpdateRewardInfo();
    }

    private void InitCSV()
    {
        _data_list_dianfeng = new List<PanelRewardInfo>();
        _data_list_qiansao = new List<PanelRewardInfo>();
        var it = DB.FinalWarRewardList.GetEnumerator();

        while (it.MoveNext())
        {
            var cur = it.Current;
            var info = new PanelRewardInfo();
            // A tier where fromrank and endrank are both 3 gets the single-rank title. A tier from
            // 4 to 10 gets the range title built from both numbers.
            if (cur.fromrank == cur.endrank)
            {
                info.title = Lang.GetString("towar_rank_title", cur.fromrank);

            }
            else
            {
                info.title = Lang.GetString("towar_rank_title2", cur.fromrank, cur.endrank);
            }
            info.rewards = new List<EquipItem>();
            var it2 = cur.rankreward.GetEnumerator();
            while (it2.MoveNext())
            {
                // Each rankreward entry maps an equipment id key to a stack count value. Both are
                // turned into strings and then parsed to ints.
                var res = (DictionaryEntry)it2.Current;
                var equip = new EquipItem();
                equip.equip_id = ConvertUtils.ToInt(res.Key.ToString());
                var num = ConvertUtils.ToInt(res.Value.ToString());
                equip.stack_num = num;
                info.rewards.Add(equip);
            }

            // Only subid 90000 goes to the first list. Every other subid goes to the second.
            if (cur.subid == 90000)
            {
                _data_list_dianfeng.Add(info);
            }
            else
            {
                _data_list_qiansao.Add(info);
            }
        }
    }


    protected override void OnHide()
    {
        ToggleGroup top_toggle = FindChild<ToggleGroup>("Toggle_Top");
        top_toggle.SelectItemById("ruler1");

        _data_list_dianfeng = null;
        _data_list_qiansao = null;
    }

    private void UpdateRewardInfo()
    {
        if (_item_list == null)
            _item_list = FindChild<List>("rewardList");

        if (_current_select == DIANFENG)
        {
            _item_list.UpdateItems(_data_list_dianfeng, OnInitReward);
        }
        else
        {
            _item_list.UpdateItems(_data_list_qiansao, OnInitReward);
        }

    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "closeBtn":
                {
                    return;
                }
            case "ruler1":
                {

                    // Redraws using the current _current_select without changing it.
                    UpdateRewardInfo();
                    return;
                }
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "rankGroup")
        {
            string sel_id = _right_toggle.GetSelectedItemId();
            _current_select = sel_id;

            UpdateRewardInfo();

        }
    }

    private void OnInitReward(GameObject item, PanelRewardInfo info)
    {
        item.SetText("title", info.title);

        // Each row fills its own inner list with one item box per reward.
        List rewards = item.FindChild<List>("list");
        rewards.UpdateItems(info.rewards, OnInitRewardDetail);
    }

    private void OnInitRewardDetail(GameObject item, EquipItem info)
    {


        item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
    }
}
