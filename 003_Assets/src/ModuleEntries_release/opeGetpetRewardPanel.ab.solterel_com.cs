/*
 * Lists the reward tiers of the activity held in baseinfo, sorted ascending by special_limit_min.
 * Each row shows the tier title and one equip box per reward equip. baseinfo must be set before
 * the panel is shown, because OnShow reads its activity_id.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class opeGetpetRewardPanel : MyPanel2
{
    public OpeActivityItem baseinfo;

    protected override void OnInit()
    {
    }

    /// <summary>
    /// Returns -1, 0 or 1 by special_limit_min. Equal values return 0, and List.Sort is unstable,
    /// so tiers with the same value can appear in any order.
    /// </summary>
    private int _ActItemCmp(OpeActivityItem a, OpeActivityItem b)
    {
        int num = 0;
        if (a.special_limit_min > b.special_limit_min)
        {
            num = 1;
        }
        else if (a.special_limit_min < b.special_limit_min)
        {
            num = -1;
        }
        return num;
    }

    protected override void OnShow()
    {
        List<OpeActivityItem> list = PluginMM.ope_act_comm.model.GetOpeActivityItems(this.baseinfo.activity_id, false, false, true, 0, false);
        list.Sort(new Comparison<OpeActivityItem>(this._ActItemCmp));
        // Each row is filled by SetRewardItemData, which in turn fills that row's inner equip
        // list.
        this.FindChild<List>("IL_RewardItemList", false, true).UpdateItems<OpeActivityItem>(list, new Action<GameObject, OpeActivityItem>(this.SetRewardItemData), 0);
    }

    private void SetRewardItemData(GameObject go_item, OpeActivityItem act_item_base)
    {
        go_item.FindChild("T_ItemName", false, true).SetText(act_item_base.title);
        go_item.FindChild<List>("PL_RewardEquipList", false, true).UpdateItems<EquipItem>(act_item_base.c__reward_equips, new Action<GameObject, EquipItem>(this.SetRewardEquipItemData), 0);
    }

    private void SetRewardEquipItemData(GameObject go_item, EquipItem equip_item)
    {
        // Only equip_id and stack_num come from the reward item, and the remaining display
        // arguments are fixed.
        go_item.SetEquipBoxUI(equip_item.equip_id, equip_item.stack_num, 0, 2, true, false, true, -1);
    }

    protected override void OnClick(string id)
    {
    }
}
