/*
 * Popup that lists the ranking rewards for sort 56. OnShow fetches the rewards and fills one list
 * row per reward, with the reward's intro as the title and an equipment box for each reward item.
 * ShowPanel creates and shows a new instance on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;
using entity;

class GangBossRewardPanel : MyPanel2
{
    protected override void OnInit()
    {}

    protected override void OnShow()
    {
        List<ToplistReward> rewards;

        List bossList = FindChild<List>("boss/list");

        rewards = ToplistUtils.GetToplistRewardsBySort(56);

        bossList.UpdateItems<ToplistReward>(rewards, UpdateList);
    }

    private void UpdateList(GameObject item, ToplistReward data)
    {
        string name = data.intro;
        List cost = mygui_ext.FindChild(item, "mode/cost", false, true).GetComponent<List>();
        // Each entry is an ArrayList whose first two elements are the page and index given to
        // SetEquipBoxUI; a new cost row is added for every entry.
        foreach (ArrayList equip in data.reward_equips_list)
        {
            int page = Convert.ToInt32(equip[0]);
            int idx = Convert.ToInt32(equip[1]);
            GameObject citem = mygui_ext.FindChild(cost.AddItem(), "item", false, true);
            equip_ext.SetEquipBoxUI(citem, page, idx, 0, 2, true, false, true, -1);
        }
        mygui_ext.SetText(mygui_ext.FindChild(item, "mode/title", false, true), name);
    }
    
    protected override void OnClick(string id)
	{
	}
    
    protected override void OnHide()
    {}
    
    public static GangBossRewardPanel ShowPanel()
    {
        GangBossRewardPanel panel = new GangBossRewardPanel();
        panel.Show();
        return panel;
    }
}
