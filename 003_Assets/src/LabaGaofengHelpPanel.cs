/*
 * Shows each high score reward tier from DB.LabaHighScoreRewardList, marks the tiers the player's
 * best score has reached and fills a nested list with each tier's reward equipment. OnShow fills
 * the outer list through OnInitItem, which turns the tier's reward table into EquipItem entries
 * and passes them to OnInitRewardDetail.
 */
using entity;
using mygui2;
using PackLaba;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LabaGaofengHelpPanel : MyPanel2
{
    private LabaModel _model;

    protected override void OnInit()
    {
        base.OnInit();
        _depth = 3000;

        _model = PluginMM.laba.model;
    }

    protected override void OnShow()
    {
        var list = FindChild<UnityEngine.UI.List>("list");
        list.UpdateItems(DB.LabaHighScoreRewardList, OnInitItem);

        // The title text shows the player's best score.
        SetText("txt_name", Lang.GetString("gaofeng_best", PluginMM.laba.model.LabaInfo.high_score));
    }

    private void OnInitItem(GameObject item,LabaHighScoreReward info)
    {
        mygui_ext.SetText(item, "txt_reward", Lang.GetString("gaofeng_reward_score", info.score));
        

        var eq_sender = mygui_ext.FindChild<UnityEngine.UI.List>(item, "equip_sender");
        // "got" is shown when the best score reaches the tier. A best of 1200 marks a tier at 1000
        // but not one at 1500.
        mygui_ext.FindChild(item, "got").SetActive(PluginMM.laba.model.LabaInfo.high_score >= info.score);

        List<EquipItem> eq_items = new List<EquipItem>();
        // The reward table is a non-generic dictionary that maps equipment id to count. Both are
        // converted through their string form, so any key or value type that prints as a number
        // works.
        foreach (System.Collections.DictionaryEntry entry in info.reward)
        {
            EquipItem eq = new EquipItem();
            eq.equip_id = ConvertUtils.ToInt(entry.Key.ToString());
            eq.stack_num =ConvertUtils.ToInt(entry.Value.ToString());
            eq_items.Add(eq);
        }
        eq_sender.UpdateItems(eq_items,OnInitRewardDetail);
    }

    void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
    }

    protected override void OnHide()
    {

    }

    private void UpdateUI()
    {

    }
    protected override void OnClick(string id)
    {
    }
}
