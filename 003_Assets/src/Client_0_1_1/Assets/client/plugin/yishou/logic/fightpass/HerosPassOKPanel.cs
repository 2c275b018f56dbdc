/*
 * Shows the rewards for a passed gate. Show fills in the gate id, the reward list and a callback,
 * then displays the panel. OnShow sorts the list in place by quality and fills the hint text and
 * the item list. For one second after showing, clicks are ignored. After that, any click other
 * than "touch" hides the panel and fires the callback once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using entity;

class HerosPassOKPanel : mygui2.MyPanel2
{
    public event Action ClickBackEvent;

    int gate_id;
    public List<EquipItem> passed_reward_equips;

    protected override void OnInit()
    {
    }

    SafeDictionary<int, EquipBase> EquipBaseMap = DB.EquipBaseMap;

    protected override void OnShow()
    {
        UpdateUI();
        // Set after UpdateUI, so the one-second window is measured from when the panel is shown.
        _can_close_time = Time.time + 1f;
    }

    float _can_close_time;

    protected override void OnHide()
    {
    }

    public override bool OnPressBack()
    {
        // Returns true without hiding the panel or firing ClickBackEvent; only OnClick does those.
        return true;
    }

    protected override void OnClick(string id)
    {
        if (Time.time < _can_close_time)
            return;
        if (id == "touch")
            return;
        PlayHide();
        if (ClickBackEvent != null)
            ClickBackEvent();
        // Cleared after the call, so a later click cannot run the same callback again.
        ClickBackEvent = null;
    }

    public static HerosPassOKPanel Show(int gate_id, List<EquipItem> reward_equips, object click_back_fn)
    {
        var panel = new HerosPassOKPanel();
        panel.gate_id = gate_id;
        panel.passed_reward_equips = reward_equips;
        // A null click_back_fn passes this cast and leaves no callback to fire. Any object that is
        // not an Action throws InvalidCastException.
        panel.ClickBackEvent = (Action)click_back_fn;
        panel.Show();
        return panel;
    }

    /// <summary>
    /// Sorts by descending quality. Items of quality 3 and 5 compare as 1, so the quality-5 item
    /// comes first.
    /// </summary>
    int _reward_cmp(EquipItem a, EquipItem b)
    {
        EquipBase aEquip = EquipBaseMap[a.equip_id];
        EquipBase bEquip = EquipBaseMap[b.equip_id];
        if (aEquip.quality < bEquip.quality)
        {
            return 1;
        }
        else if (aEquip.quality > bEquip.quality)
        {
            return -1;
        }
        else {
            return 0;
        }
    }

    /// <summary>
    /// Equips where IsEMengSublineFirstEquip is true come before all others. Ties within each group
    /// fall back to descending quality, as in _reward_cmp.
    /// </summary>
    int _reward_cmp_emeng(EquipItem a, EquipItem b)
    {
        EquipBase aEquip = EquipBaseMap[a.equip_id];
        EquipBase bEquip = EquipBaseMap[b.equip_id];

        bool is_emeng_equip_a = EquipUtils.IsEMengSublineFirstEquip(a.equip_id);
        bool is_emeng_equip_b = EquipUtils.IsEMengSublineFirstEquip(b.equip_id);
        if (is_emeng_equip_a && !is_emeng_equip_b)
        {
            return -1;
        }
        else if (!is_emeng_equip_a && is_emeng_equip_b)
        {
            return 1;
        }

        if (aEquip.quality < bEquip.quality)
        {
            return 1;
        }
        else if (aEquip.quality > bEquip.quality)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

    void UpdateUI()
    {
        // Returning here also skips the sort, so the caller's list keeps its order while the panel
        // is hidden.
        if (!Visible)
            return;

        Heroic gate_data = DB.HeroicMap[gate_id];
        //将奖励取出装备，进行排序
        passed_reward_equips.Sort(_reward_cmp);

        // Gate type 1 gets the normal hint and EGT_EMENG gets its own. Any other type falls to the
        // hard hint. Each hint is given gate_data.level.
        switch (gate_data.gate_type)
        {
            case 1:
                SetText("lb_passed_reward_equips_hint", Lang.GetString("GUI_GAT_Get_Nomal", gate_data.level));
                break;
            case (int)EGATE_TYPE.EGT_EMENG:
                SetText("lb_passed_reward_equips_hint", Lang.GetString("GUI_GAT_Get_EMENG", gate_data.level));
                break;
            default:
                SetText("lb_passed_reward_equips_hint", Lang.GetString("GUI_GAT_Get_Hard", gate_data.level));
                break;
        }

        //更新奖励装备列表
        List list_passed_reward_equips = FindChild<List>("nd_reward_equips", false, true);
        // Calls SetEquipItemData for each reward in the sorted order.
        list_passed_reward_equips.UpdateItems(passed_reward_equips, SetEquipItemData, 0);
    }

    //设置装备item数据
    void SetEquipItemData(GameObject obj_equip_item, EquipItem equip_item_data)
    {
        EquipBase equip_base = EquipBaseMap[equip_item_data.equip_id];
        equip_ext.SetEquipItemUI(obj_equip_item, equip_item_data.equip_id, equip_item_data.stack_num, true);
    }
}
