using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PackGuess;

// 猜猜乐奖励预览: 答题奖励, 个人累计奖励, 全服累计奖励 (B2C_GUESS_AWARD_PREVIEW).
// Child names are not in the tree: each list is named after what it shows.
public class GuessRewardPreviewPanel : mygui2.MyPanel2
{
    public static GuessRewardPreviewPanel ShowPanel()
    {
        GuessRewardPreviewPanel panel = new GuessRewardPreviewPanel();
        panel.Show();
        return panel;
    }

    protected override void OnShow()
    {
        B2C_GUESS_AWARD_PREVIEW award = PluginMM.opeActivity.model._guess_award;
        if (award == null)
            return;

        FindChild<List>("answer_list", false, true).UpdateItems(award.equips_answer, OnInitEquip);
        FindChild<List>("single_list", false, true).UpdateItems(award.equips_single, OnInitPreview);
        FindChild<List>("global_list", false, true).UpdateItems(award.equips_global, OnInitPreview);
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_close")
            Hide();
    }

    // 一档奖励: 需要的次数和奖励的物品
    private void OnInitPreview(GameObject item, GuessAwardPreview info)
    {
        item.SetText("cnt", info.cnt.ToString());
        item.FindChild<List>("equips", false, true).UpdateItems(info.equips, OnInitEquip);
    }

    private void OnInitEquip(GameObject item, GuessAward info)
    {
        equip_ext.SetEquipBoxUI(item, info.equip_id, info.equip_num);
    }
}
