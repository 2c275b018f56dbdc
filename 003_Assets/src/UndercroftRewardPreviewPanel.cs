/*
 * Lists the next five experience reward tiers above the current undercroft level. OnShow finds the
 * reached level and binds the five following entries to a list; each row then turns its raw reward
 * pairs into equipment boxes and shows the required exp.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;

public class UndercroftRewardPreviewPanel : mygui2.MyPanel2
{
    private List _item_list;
    protected override void OnShow()
    {
        int base_level = 0;
        // The loop has no upper bound and ends at the first level whose need_exp exceeds current
        // exp; with exp 150 and needs of 100 and 200, base_level is 1 and levels 2 to 6 are shown.
        for (int level = 1; ; level++)
        {
            var info = PluginMM.undercroft.GetExpRewardEntity(level);
            if (info.need_exp > PluginMM.undercroft.model.Undercroft.exp)
                break;
            base_level = level;
        }
        _item_list = FindChild<List>("PnlMain/PnlReward/_grp_item_list", false, true);
        List<UndercroftExpReward> infos= new List<UndercroftExpReward>();
        for (int level = 1; level <= 5; level++)
            infos.Add(PluginMM.undercroft.GetExpRewardEntity(base_level + level));
        _item_list.UpdateItems(infos, OnInitReward);
    }

    private void OnInitReward(GameObject item, UndercroftExpReward info)
    {
        List list = item.FindChild<List>("_grp_reward_list", false, true);
        List<EquipItem> equip_list=new List<EquipItem>();
        // Each reward is read as a pair: equipment id at index 0, stack count at index 1.
        foreach (ArrayList reward in info.reward)
        {
            EquipItem equipItem = new EquipItem();
            equipItem.equip_id =ConvertUtils.ToInt(reward[0].ToString());
            equipItem.stack_num =ConvertUtils.ToInt(reward[1].ToString());
            equip_list.Add(equipItem);
        }
        list.UpdateItems(equip_list, OnInitRewardDetail);

        item.SetText("_tet_reward_num", info.need_exp.ToString());
    }

    private void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num);
    }
}
