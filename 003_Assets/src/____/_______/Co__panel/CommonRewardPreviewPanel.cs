/*
 * Shows a preview of named reward groups. Show closes any open instance, stores the name/item-list
 * pairs and opens a new panel. OnShow then fills "RewardList" with one row per pair, and each
 * row's "RewardItemList" with one box per EquipItem.
 */
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class CommonRewardPreviewPanel : MyPanel2
{
    public List<KeyValuePair<string, List<EquipItem>>> reward_infos;

    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    private void UpdateUI()
    {
        // Returns without doing anything while the panel is not visible, so the lists are only
        // built for a shown panel.
        if (!Visible)
            return;
        List reward_list = FindChild<List>("RewardList");
        reward_list.UpdateItems<KeyValuePair<string, List<EquipItem>>>(reward_infos, SetRewardItemData);
    }

    private void SetRewardItemData(GameObject go_item, KeyValuePair<string, List<EquipItem>> reward_info)
    {
        mygui_ext.SetText(go_item.FindChild("Name_txt"), reward_info.Key);
        go_item.FindChild<List>("RewardItemList").UpdateItems<EquipItem>(reward_info.Value, SetRewardEquipItemData);
    }

    private void SetRewardEquipItemData(GameObject go_item, EquipItem equip_item)
    {
        // Each box shows only the item id and stack count.
        go_item.SetEquipBoxUI(equip_item.equip_id, equip_item.stack_num);
    }

    public static void Show(List<KeyValuePair<string, List<EquipItem>>> reward_infos)
    {
        UIManager.HidePanel("CommonRewardPreviewPanel");
        CommonRewardPreviewPanel panel = new CommonRewardPreviewPanel();
        panel.reward_infos = reward_infos;
        panel.Show();
    }
}
