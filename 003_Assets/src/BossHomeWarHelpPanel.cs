/*
 * Builds and shows a help panel with three tabs: a reward list, a war reward list and an intro
 * text. ShowHelp creates the panel, stores the data on it and shows it. OnShow selects and fills
 * the reward tab or the intro tab according to the flag, and OnClick fills the matching tab when
 * its toggle is clicked. Both reward tabs share one row callback, which sets each row's title and
 * fills a nested list of equipment boxes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class BossHomeWarHelpPanel : MyPanel2
{
    string _detail_help_info;
    List<PanelRewardInfo> _data_list = null;
    List<PanelRewardInfo> _wardata_list = null;
    bool _default_show_reward = true;
    List _item_list = null;

    public class PanelRewardInfo
    {
        public string title = null;
        public List<entity.EquipItem> rewards = null;
    }

    /// <summary>
    /// default_show_reward decides which tab is selected and filled first; the war reward tab is
    /// only filled when its toggle is clicked.
    /// </summary>
    public static void ShowHelp(List<PanelRewardInfo> reward, List<PanelRewardInfo> war_reward, string detail_help_info, bool default_show_reward = true)
    {
        BossHomeWarHelpPanel p = new BossHomeWarHelpPanel();
        p._data_list = reward;
        p._detail_help_info = detail_help_info;
        p._wardata_list = war_reward;
        p._default_show_reward = default_show_reward;
        p.Show();
    }

    protected override void OnShow()
    {
        var toggle_group = FindChild<ToggleGroup>("Panel_Tips/ToggleGroup_33");

        if (_default_show_reward)
        {
            toggle_group.SelectItemById("Toggle_33_1");
            InitRewardInfo();
        }
        else
        {
            toggle_group.SelectItemById("Toggle_33_3");
            InitIntroText();
        }
    }

    /// <summary>
    /// Lets InitIntroText set the text once per panel instance, while the reward lists are refilled
    /// on every toggle click.
    /// </summary>
    private bool _text_inited = false;

    void InitRewardInfo()
    {
        // _item_list ends up holding whichever reward tab was filled last.
        _item_list = FindChild<List>("Panel_Tips/Panel_33_1/List");
        _item_list.UpdateItems(_data_list, OnInitReward);
    }

    void InitWarRewardInfo()
    {
        _item_list = FindChild<List>("Panel_Tips/Panel_33_5/List");
        _item_list.UpdateItems(_wardata_list, OnInitReward);
    }

    void InitIntroText()
    {
        if (_text_inited)
        {
            return;
        }

        _text_inited = true;
        SetText("Panel_Tips/Panel_33_3/Scroll/Text_Tips", _detail_help_info);
    }

    protected override void OnClick(string id)
    {
        if (id == "Toggle_33_1")
        {
            InitRewardInfo();
        }
        else if (id == "Toggle_33_3")
        {
            InitIntroText();
        }
        else if (id == "Toggle_33_5")
        {
            InitWarRewardInfo();
        }
    }

    void OnInitReward(GameObject item, PanelRewardInfo info)
    {
        var reward_list = item.FindChild<List>("List");
        item.SetText("Text_Name", info.title);
        reward_list.UpdateItems<entity.EquipItem>(info.rewards, OnInitRewardDetail);
    }

    void OnInitRewardDetail(GameObject item, entity.EquipItem info)
    {
        item.SetEquipBoxUI(info.equip_id, info.stack_num, 0);
    }
}
