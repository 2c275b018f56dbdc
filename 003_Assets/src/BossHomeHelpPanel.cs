/*
 * Shows a two-tab help panel: one tab lists reward groups, each a title over a row of equipment
 * boxes, and the other shows a help text. ShowHelp stores the data on a new panel before calling
 * Show, so OnShow can pick the starting tab from it. Each tab fills its content only once per
 * panel, whether it is opened first or reached later through its toggle.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using entity;
using UnityEngine;
using mygui2;

public class BossHomeHelpPanel : MyPanel2
{
    public class PanelRewardInfo
    {
        public string title;
        public List<EquipItem> rewards;
    }

    string _detail_help_info;
    List<PanelRewardInfo> _data_list;
    bool _default_show_reward;
    List _item_list;
    bool _text_inited;

    public static void ShowHelp(List<PanelRewardInfo> reward, string detail_help_info, bool default_show_reward = true)
    {
        BossHomeHelpPanel panel = new BossHomeHelpPanel();
        panel._data_list = reward;
        panel._detail_help_info = detail_help_info;
        panel._default_show_reward = default_show_reward;
        panel.Show();
    }

    protected override void OnShow()
    {
        var toggle_group = FindChild<ToggleGroup>("menu/toggle_group");
        if (_default_show_reward)
        {
            toggle_group.SelectItemById("reward_btn");
            InitRewardInfo();
        }
        else
        {
            toggle_group.SelectItemById("introduce_btn");
            InitIntroText();
        }
    }

    void InitRewardInfo()
    {
        // _item_list also acts as the built-once flag: once it is found and filled, later clicks
        // on the reward tab skip rebuilding the list.
        if (_item_list == null)
        {
            _item_list = FindChild<List>("reward_info/item_list");
            _item_list.UpdateItems(_data_list, OnInitReward);
        }
    }

    void InitIntroText()
    {
        if (!_text_inited)
        {
            SetText("text_info", _detail_help_info);
            _text_inited = true;
        }
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "reward_btn":
                InitRewardInfo();
                break;
            case "introduce_btn":
                InitIntroText();
                break;
            default:
                // Clicks with any other id are ignored.
                return;
        }
    }

    void OnInitReward(GameObject item, PanelRewardInfo info)
    {
        mygui_ext.SetText(item, "panel/reward_title", info.title);
        var list = mygui_ext.FindChild<List>(item, "reward_item_list");
        // Each reward group fills its own nested list, with one equipment box per EquipItem.
        list.UpdateItems(info.rewards, OnInitRewardDetail);
    }

    void OnInitRewardDetail(GameObject item, EquipItem info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num);
    }
}
