/*
 * Shows the nearest outdoor boss's portrait and name and turns clicks into attack requests. While
 * shown, it subscribes to the model's EventBossInfoUpdate so each server update redraws it, and it
 * unsubscribes on hide. With no nearest boss it hides itself.
 */
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using PackOutdoor;

/// <summary>
/// 玲珑幻境 Boss目标挑战面板
/// </summary>
public class LinweiBossTargetPanel : MyPanel2
{
    protected override void OnShow()
    {
        PluginMM.outdoor_boss.model.EventBossInfoUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.outdoor_boss.model.EventBossInfoUpdate -= UpdateUI;
    }

    private void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }
        var boss = PluginMM.outdoor_boss.GetNearestBoss();
        if (boss == null)
        {
            Hide();
            return;
        }
        MonsterBase boss_base;
        boss_base = DB.MonsterBaseMap[boss.boss_id];
        gameObject.FindChild("BossIcon", false, true).SetRawImage(ObjUtils.GetMonsterHeadIcon(boss_base));
        SetText("NAME", boss_base.nick);
        // A null head_id falls back to 0, and prof and gender are cast to int for the head path
        // lookup.
        string url = PluginMM.role.model.GetHeadPath((boss.head_id == null ? 0 : (int)boss.head_id), (int)boss.prof, (int)boss.gender);
        FindChild("ICON", false, true).SetRawImage(url);
        // NAME was already set from the monster table, so this call overwrites it with the boss's
        // own nick.
        SetText("NAME", boss.nick);
    }

    protected override void OnClick(string id)
    {
        var boss = PluginMM.outdoor_boss.GetNearestBoss();
        if (boss == null)
        {
            return;
        }
        // BG calls AttackBoss and OnClickBossBtn calls AttackBossTarget; any other id does
        // nothing.
        if (id == "BG")
        {
            PluginMM.outdoor_boss.AttackBoss(boss);
            return;
        }
        if (id == "OnClickBossBtn")
        {
            PluginMM.outdoor_boss.AttackBossTarget(boss);
        }
    }
}
