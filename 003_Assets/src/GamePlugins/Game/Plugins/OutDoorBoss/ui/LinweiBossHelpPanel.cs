/*
 * Fills the help panel's reward preview from entity.OutdoorConfig when it is shown. Two lists get
 * one equip box per configured id through OnInitIcon, and two single boxes show the killer
 * rewards.
 */
using mygui2;
using UnityEngine;

/// <summary>
/// 玲珑幻境 帮助说明
/// </summary>
public class LinweiBossHelpPanel : MyPanel2
{
    public static void ShowHelp()
    {
        LinweiBossHelpPanel panel = new LinweiBossHelpPanel();
        panel.Show();
    }

    protected override void OnShow()
    {
        var kill_list = FindChild<UnityEngine.UI.List>("Panel/STATE1/TOP/Right/killer_list");
        kill_list.UpdateItems(entity.OutdoorConfig.boss_drop_reward, OnInitIcon);
        GameObject big_boss_killer = FindChild("Panel/STATE1/BOSS_AWARD/big_boss_killer");
        // Only the first configured reward is shown, so an empty array would throw here.
        equip_ext.SetEquipBoxUI(big_boss_killer, entity.OutdoorConfig.big_boss_killer_reward[0]);
        var big_killer_list = FindChild<UnityEngine.UI.List>("Panel/STATE1/BOSS_AWARD/bbk_list");
        GameObject boss_killer = FindChild("Panel/STATE1/BOSS_AWARD/boss_killer");
        equip_ext.SetEquipBoxUI(boss_killer, entity.OutdoorConfig.boss_killer_reward[0]);
        big_killer_list.UpdateItems(entity.OutdoorConfig.big_boss_killer_team_reward, OnInitIcon);
    }

    private void OnInitIcon(GameObject item, int equip_id)
    {
        equip_ext.SetEquipBoxUI(item, equip_id);
    }

    protected override void OnClick(string id)
    {
        // Any click whose id is not under the close button hides the panel directly, and
        // close-button ids go on to the base handler.
        if (!id.StartsWith("Panel/CLOSEBUTTON"))
        {
            Hide();
            return;
        }
        base.OnClick(id);
    }
}
