/*
 * Previews the total reward of raiding the remaining Babel floors and lets the player confirm it.
 * OnShow sums the reward table of each floor from now_babel_id to max_babel_id into one count per
 * item id, sorts the entries by quality and hands them to the list cached in OnInit. The raid
 * button calls SaoDang; cancel hides.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;
public class BabelRaidPreviewPanel : mygui2.MyPanel2
{
    private List _item_list;

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems("MyGUIRaw_BabelPassPanel");
    }

    public static void ShowPreview()
    {
        BabelRaidPreviewPanel panel = new BabelRaidPreviewPanel();
        panel.Show();
    }

    protected override void OnInit()
    {
        base.OnInit();
        _item_list = FindChild<List>("scv_reward_item", false, true);
    }

    protected override void OnShow()
    {
        SetText("txt_comment", Lang.GetString("babel_raid_preview_tip"));

        int begin = PluginMM.babel.model.SelfInfo.now_babel_id;
        int end = PluginMM.babel.model.SelfInfo.max_babel_id;

        SetText("level_num", Lang.GetString("babel_raid_preview_remain_times", end));

        var reward_dic = new Dictionary<int, int>();
        // Both ends are included: begin 3 and end 5 sums floors 3, 4 and 5; ids of zero or less
        // are skipped.
        for (int i = begin; i <= end; i++)
        {
            if (i <= 0) continue;
            BabelBase babel_base = DB.BabelBaseMap[i];
            Hashtable reward = babel_base.reward;
            foreach (DictionaryEntry item in reward)
            {
                // Keys and values are read through ToString and ConvertUtils.ToInt.
                int item_id = ConvertUtils.ToInt(item.Key.ToString());
                int item_num = ConvertUtils.ToInt(item.Value.ToString());

                // Repeated items merge: 100 on floor 3 and 50 on floor 4 give one entry of 150.
                if (!reward_dic.ContainsKey(item_id)) reward_dic[item_id] = 0;
                reward_dic[item_id] = reward_dic[item_id] + item_num;
            }
        }

        List<EquipItem> equip_list = new List<EquipItem>();
        foreach (KeyValuePair<int, int> kv in reward_dic)
        {
            EquipItem item = new EquipItem();
            item.equip_id = kv.Key;
            item.stack_num = kv.Value;
            equip_list.Add(item);
        }

        equip_list.Sort(SortReward);

        _item_list.UpdateItems(equip_list, OnInitItem);
    }

    /// <summary>
    /// Highest quality first: a at 5 and b at 3 give vb - va = -2, so a comes first.
    /// </summary>
    public static int SortReward(EquipItem a, EquipItem b)
    {
        int va = DB.EquipBaseMap[a.equip_id].quality;
        int vb = DB.EquipBaseMap[b.equip_id].quality;
        return vb - va;
    }

    private void OnInitItem(GameObject item, EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num, 0, 2, true, false, true);
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_cancel":
            case "common":
                Hide();
                break;

            case "btn_raid":
                PluginMM.babel.model.SaoDang();
                Hide();
                break;
        }
    }
}
