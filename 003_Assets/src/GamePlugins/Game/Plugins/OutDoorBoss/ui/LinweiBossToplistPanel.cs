/*
 * Lists damage rows for the nearest outdoor boss and redraws them on each model update while
 * shown. It hides itself when no boss is near.
 */
using entity;
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PackOutdoor;

/// <summary>
/// 玲珑幻境 伤害排行
/// </summary>
public class LinweiBossToplistPanel : MyPanel2
{
    UnityEngine.UI.List _item_list;

    protected override void OnInit()
    {
        base.OnInit();
        // The list is looked up once at init, and UpdateUI relies on it being set.
        _item_list = FindChild<UnityEngine.UI.List>("Panel/STATE1/Scroll View");
    }

    public override bool OnPressBack()
    {
        return false;
    }

    protected override void OnShow()
    {
        PluginMM.outdoor_boss.model.EventBossInfoUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.outdoor_boss.model.EventBossInfoUpdate -= UpdateUI;
    }

    void UpdateUI()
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
        var enemies = boss.enemies;
        // A null or empty enemies list clears the rows, so no stale entries from an earlier update
        // remain.
        if (enemies == null || enemies.Count == 0)
        {
            _item_list.RemoveAllItems(false);
            return;
        }

        _item_list.UpdateItems(enemies, OnInitItem);
    }

    void OnInitItem(GameObject item, ch_boss_enemy score)
    {
        item.SetText("Panel/NAME", score.nick.ToString());
        // Harm is shown in units of ten thousand, rounded up: 15000 shows as 2 and 10000 as 1.
        item.SetText("Panel/harm",Mathf.CeilToInt(score.harm/10000f).ToString());
    }

}
