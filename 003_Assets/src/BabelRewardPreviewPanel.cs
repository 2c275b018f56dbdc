/*
 * Builds a read-only list of reward tiers from the babel table and shows it as a nested UI list.
 * On show, each DB.BabelBaseList entry whose id is a multiple of five becomes a RewardInfo that
 * holds the id as its rank and the entry's reward table turned into EquipItem entries. The outer
 * list fills each row through OnInitReward, which fills that row's inner list through
 * OnInitRewardDetail.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

using entity;

public class BabelRewardPreviewPanel: MyPanel2
{
    private List _item_list;

    protected override void OnInit()
    {
        base.OnInit();

        _item_list = FindChild<List>("Kaf1acFl");
    }

    protected override void OnShow()
    {
        List<RewardInfo> infos = new List<RewardInfo>();
        foreach(BabelBase bb in DB.BabelBaseList)
        {
            // Only every fifth id makes a tier: ids 5, 10 and 15 pass, while 7 is skipped.
            if(bb.id % 5 == 0)
            {
                RewardInfo info = new RewardInfo();

                info.rank = bb.id;

                List<EquipItem> rewards = new List<EquipItem>();
                // Each key and value of the reward table is read through its string form, with the
                // key as the equipment id and the value as the stack count.
                foreach(DictionaryEntry kvp in bb.reward)
                {
                    EquipItem item = new EquipItem();
                    item.equip_id = ConvertUtils.ToInt(kvp.Key.ToString());
                    item.stack_num = ConvertUtils.ToInt(kvp.Value.ToString());

                    rewards.Add(item);
                }

                info.rewards = rewards;

                infos.Add(info);
            }
        }

        // Tiers are rebuilt on every show, so changes to DB.BabelBaseList appear the next time the
        // panel opens.
        _item_list.UpdateItems(infos, OnInitReward);
    }

    private void OnInitReward(GameObject item, RewardInfo info)
    {
        mygui_ext.SetText(item, "Gg3MOz4v", Lang.GetString("7F_n4tkICyESWu3U_exWKmURnVq309TbtjHphAGLbf3jl6_UFjO6yqBNqhrJ4PqSFvMycC5RsH6YGYUrEACZQ2z___9", info.rank));
        List _rewards = mygui_ext.FindChild<List>(item, "kwr7g6Cp");

        _rewards.UpdateItems(info.rewards, OnInitRewardDetail);
    }

    private void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
    }

    protected override void OnClick(string id)
    {
        string type = id;
        if(type == null)
            return;

        // Any other click id is ignored.
        if(type == "buzhoutouzhu_btn")
        {
            Hide();
            return;
        }
    }

    private class RewardInfo
    {
        public int rank;
        public List<EquipItem> rewards;
    }
}
