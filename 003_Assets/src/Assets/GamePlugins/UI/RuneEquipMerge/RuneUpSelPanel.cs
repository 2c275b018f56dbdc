/*
 * Shows the rune packages that can be fed into an upgrade as a toggle list, lets the player pick
 * at most five of them, and reports the picks to listeners on OnSelEquipsUpdate. GetEnEatRunes
 * builds the candidate list from the package model, and UpdateUI binds it and reapplies the stored
 * picks. Each toggle change passes through OnPreSelectItem, which can veto it, and then
 * OnSelectedItem, which rereads the picks and refreshes the count and experience totals.
 * Confirming either notifies and hides at once or, when a pick is not auto-eatable, asks first; a
 * refusal drops those picks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;

public class RuneUpSelPanel : MyPanel2
{
    /// <summary>
    /// Package type key looked up in packageTypeDic to find the candidate items.
    /// </summary>
    private const int PACKAGE_TYPE_BAOWU = 20;

    /// <summary>
    /// The selection list is only assigned through this property or rebuilt inside the panel, so it
    /// must be set before the panel shows or before any clear, cancel or count runs. UpdateUI may
    /// swap it for a new list, so callers should reread this property rather than keep an old
    /// reference.
    /// </summary>
    public List<BaowuUpEquipItemData> sel_eat_equips_info
    {
        get { return _sel_eat_equips_info; }
        set { _sel_eat_equips_info = value; }
    }
    private SafeDictionary<int, EquipBase> _equip_base_map = DB.EquipBaseMap;
    private RuneControl _rune_ctrl;
    private List<BaowuUpEquipItemData> _sel_eat_equips_info;

    /// <summary>
    /// Raised once the selection settles: on confirm before hiding, after an upgrade finishes, or
    /// after a package refresh.
    /// </summary>
    public event Action OnSelEquipsUpdate;
    private GameObject _go_equip_list;
    private ToggleGroup _tgroup_equip_list;
    private Toggle _cur_sel_toggle;

    protected override void OnInit()
    {
        // Cached because UpdateUI, GetAllSelInfo, CancelSelEquip and OnCancelEat all fetch the
        // List component from this object.
        _go_equip_list = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240624));
        _tgroup_equip_list = _go_equip_list.GetComponent<ToggleGroup>();
    }

    protected override void OnShow()
    {
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240688)), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(525100)));
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == null) return;
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240808))
        {//合成
            DoEatEquips();
        }
    }

    protected override void OnPreChange(string id)
    {
        if (id == null) return;
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240826))
        {
            // Runs before the toggle flips, so OnPreSelectItem can still cancel the change.
            OnPreSelectItem(_cur_event_data);
        }
    }

    //动态物品改变视图
    protected override void OnChange(string id)
    {
        if (id == null) return;
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240826))
        {
            // Runs after the toggle flips, when the list's own selection is the source of truth.
            OnSelectedItem();
        }
    }

    private void OnPreSelectItem(UnityEngine.EventSystems.UIEventData event_data)
    {
        int item_num = 0;
        int stack_tatol = 0;
        GetSimpleSelInfo(ref item_num, ref stack_tatol);
        // With fewer than five picks any change passes. At five, a toggle that is already on may
        // be turned off, but an off toggle would become a sixth pick, so the event is canceled.
        // For example, with five picked, tapping an unpicked rune finds isOn false and the change
        // is canceled.
        bool is_on = item_num < 5 ? true : (event_data.item as Toggle).isOn;
        if (!is_on)
        {
            event_data.canceled = true;
        }
    }

    /// <summary>
    /// 合成后清空已选并更新UI
    /// </summary>
    private void OnBaowuUpgradeFinish(object obj)
    {
        // Clearing also rebuilds the list through UpdateUI, so consumed items are gone before
        // listeners run.
        ClearSelEatEquips();
        if (OnSelEquipsUpdate == null) return;
        OnSelEquipsUpdate();
    }

    /// <summary>
    /// 包裹物品更新直接刷新包裹物品列表
    /// </summary>
    private void OnPackageUpdate()
    {
        ClearSelEatEquips();
        if (OnSelEquipsUpdate == null) return;
        OnSelEquipsUpdate();
    }
    /// <summary>
    /// 清空所有已选中
    /// </summary>
    public void ClearSelEatEquips()
    {
        _sel_eat_equips_info.Clear();
        // Reloads the list when visible; with an empty selection nothing is reselected and both
        // totals show zero.
        UpdateUI();
    }

    /// <summary>
    /// 取消单个已选装备
    /// </summary>
    public void CancelSelEquip(BaowuUpEquipItemData data)
    {
        _sel_eat_equips_info.Remove(data);
        // When hidden only the data changes; UpdateUI reapplies the selection to the list the next
        // time the panel shows.
        if (!Visible) return;
        _go_equip_list.GetComponent<List>().SelectItemByData(data, false);
    }

    /// <summary>
    /// 点击自动选取材料
    /// </summary>
    public void OnClickAutoSelEatEquips(ref List<BaowuUpEquipItemData> sel_eat_equips_info)
    {
        List<BaowuUpEquipItemData> all_rune_equips = GetEnEatRunes(true);
        // Candidates arrive sorted by ascending add_exp, so the five cheapest auto-selectable
        // runes are taken; with seven candidates that is indexes zero to four. With five or fewer,
        // the whole list is assigned as is.
        sel_eat_equips_info = all_rune_equips.Count > 5 ? all_rune_equips.GetRange(0, 5) : all_rune_equips;
    }

    private void OnSelectedItem()
    {
        // Rebuilds the stored selection from the toggle list before the totals are recounted.
        GetAllSelInfo();
        UpdateStatsInfoUI();
    }

    private void UpdateUI()
    {
        // Nothing is rebuilt while hidden; OnShow calls this again.
        if (!Visible) return;
        var equip_list = _go_equip_list.GetComponent<List>();
        List<BaowuUpEquipItemData> equip_data_list = GetEnEatRunes(false);
        equip_list.UpdateItems(equip_data_list, SetEquipItemData);
        // The list items are new objects after each rebuild, so each stored pick is matched by
        // Equals against them and the new object is kept. Picks no longer in the package are
        // dropped, and the field is then replaced rather than edited.
        if (_sel_eat_equips_info.Count > 0)
        {
            List<BaowuUpEquipItemData> _sel_eat_equips_info_tmp = new List<BaowuUpEquipItemData>();
            for (int i = 0; i < _sel_eat_equips_info.Count; ++i)
            {
                var selItem = _sel_eat_equips_info[i];
                for (int j = 0; j < equip_data_list.Count; ++j)
                {
                    if (equip_data_list[j].Equals(selItem))
                    {
                        _sel_eat_equips_info_tmp.Add(equip_data_list[j]);
                        break;
                    }
                }
            }
            for (int i = 0; i < _sel_eat_equips_info_tmp.Count; ++i)
            {
                equip_list.SelectItemByData(_sel_eat_equips_info_tmp[i], true);
            }
            _sel_eat_equips_info = _sel_eat_equips_info_tmp;
        }
        UpdateStatsInfoUI();
    }

    private void SetEquipItemData(GameObject go_item, BaowuUpEquipItemData item_data)
    {
        mygui_ext.SetData(go_item, item_data);
        int _equip_id = item_data.equip_id;
        //  装备信息 
        ChEquip einfo = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id);
        //  装备基本信息 
        EquipBase ebase = _equip_base_map[_equip_id];
        string title = "";
        string attr_str = "";
        // A missing base record leaves the effect text empty and shows a fallback title with an
        // error log; the quality colouring below is skipped as well.
        if (null != ebase)
        {
            title = ebase.title;
            attr_str = RuneUtils.GetRuneEffectStrSimple(einfo, ebase);
        }
        else
        {
            title = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240864));
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240902), _equip_id);
        }
        var rune = mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(240976));
        equip_ext.SetRuneItemUI(rune, einfo, true);
        // 名字
        mygui_ext.SetText(mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241008)), title);
        if (null != ebase)
            equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241008)), ebase.quality);

        mygui_ext.SetText(mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241054)), attr_str);
        // The last text shows the experience this item adds, as computed in GetEnEatRunes.
        mygui_ext.SetText(mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241100)), item_data.add_exp.ToString());
    }

    private void UpdateStatsInfoUI()
    {
        int item_num = 0;
        int add_exp_total = 0;
        // GetSimpleSelInfo adds onto the values passed in, so both counters must start at zero.
        GetSimpleSelInfo(ref item_num, ref add_exp_total);
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241142)), item_num.ToString());
        mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241214)), add_exp_total.ToString());
    }

    /// <summary>
    /// 获取物品选择信息
    /// </summary>
    private List<BaowuUpEquipItemData> GetAllSelInfo()
    {
        _sel_eat_equips_info.Clear();
        var equip_list = _go_equip_list.GetComponent<List>();
        var selected_list = equip_list.GetSelectedDataList();
        if (selected_list == null)
            return _sel_eat_equips_info;
        // Keeps only the first five, matching the cap that OnPreSelectItem enforces.
        if (selected_list.Count > 5)
            selected_list = selected_list.GetRange(0, 5);
        ListUtils.ToMyList(selected_list, _sel_eat_equips_info);
        return _sel_eat_equips_info;
    }

    /// <summary>
    /// 获取物品选择信息--用简单数据结构避免多次创建对象
    /// </summary>
    private void GetSimpleSelInfo(ref int sel_item_num, ref int add_exp_total)
    {
        // Accumulates onto the caller's values rather than resetting them. For example, picks
        // worth 140 and 60 with counters at zero give a count of 2 and a total of 200.
        for (int i = 0; i < _sel_eat_equips_info.Count; ++i)
        {
            var _sel_item = _sel_eat_equips_info[i];
            sel_item_num = sel_item_num + 1;
            add_exp_total += _sel_item.add_exp;
        }
    }

    /// <summary>
    /// 执行确认吃物品操作
    /// </summary>
    private void DoEatEquips()
    {
        bool need_confirm = false;
        // One pick that is not auto-eatable is enough to require confirmation, so the scan stops
        // at the first one found.
        for (int i = 0; i < _sel_eat_equips_info.Count; ++i)
        {
            var equip_base_data = _sel_eat_equips_info[i];
            var e_base = _equip_base_map[equip_base_data.equip_id];
            if (!_rune_ctrl.model.isEnAutoEatEquip(e_base))
            {
                need_confirm = true;
                break;
            }
        }

        // In both branches listeners are notified before PlayHide, so they read the selection
        // while the panel still holds it.
        if (need_confirm)
            CommonMessagePanel.ShowYesNo("", Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(525142)), OnConfirmEat, OnCancelEat, "", 0);
        else
        {
            //播放关闭
            if (OnSelEquipsUpdate != null)
                OnSelEquipsUpdate();
            PlayHide();
        }
    }

    private void OnConfirmEat()
    {
        //播放关闭
        if (OnSelEquipsUpdate != null)
            OnSelEquipsUpdate();
        PlayHide();
    }

    private void OnCancelEat()
    {
        var equip_list = _go_equip_list.GetComponent<List>();
        List<BaowuUpEquipItemData> cancel_equips_info = new List<BaowuUpEquipItemData>();
        int check_index = 0;
        var item_list = _sel_eat_equips_info;
        // item_list is the same list as the selection, so removing inside this loop would shift
        // indexes and skip items. Instead, picks that are not auto-eatable are deselected and
        // collected here, then removed in a second pass. Auto-eatable picks stay selected.
        for (; check_index < item_list.Count; check_index++)
        {
            EquipBase equip_base = _equip_base_map[item_list[check_index].equip_id];
            bool is_auto_eat = _rune_ctrl.model.isEnAutoEatEquip(equip_base);
            if (is_auto_eat)
                continue;
            else
            {
                equip_list.SelectItemByData(item_list[check_index], false);
                cancel_equips_info.Add(item_list[check_index]);
            }
        }
        for (check_index = 0; check_index < cancel_equips_info.Count; check_index++)
        {
            _sel_eat_equips_info.Remove(cancel_equips_info[check_index]);
        }
    }

    /// <summary>
    /// 获取可吃装备
    /// </summary>
    private List<BaowuUpEquipItemData> GetEnEatRunes(bool is_auto_sel = false)
    {
        List<BaowuUpEquipItemData> equips_info = new List<BaowuUpEquipItemData>();

        Dictionary<int, List<ChItemPackage>> package_map = PluginMM.packageControl.model.packageTypeDic;
        // When there is no entry for this package type, the result is an empty list.
        List<ChItemPackage> pkg_list = package_map.ContainsKey(PACKAGE_TYPE_BAOWU) ? package_map[PACKAGE_TYPE_BAOWU] : null;
        if (null != pkg_list)
        {
            foreach (ChItemPackage pkg_item in pkg_list)
            {
                // Empty stacks and entries without an equipment id are skipped.
                if (pkg_item.stack_num <= 0 || pkg_item.equip_id <= 0)
                    continue;
                // In auto mode, only runes that pass IsAutoSelSetRune are kept.
                EquipBase equip_item = _equip_base_map[pkg_item.equip_id];
                //是否自动选中
                if (is_auto_sel && (!_rune_ctrl.model.IsAutoSelSetRune(equip_item)))
                    continue;
                ChEquip chequip = PluginMM.equipControl.model.GetEquipInfo(pkg_item.ch_equip_id, pkg_item.equip_id);
                BaowuUpEquipItemData eqp_item_data = new BaowuUpEquipItemData();
                // The value fed into the upgrade is the base experience plus the experience
                // already stored on the rune, so base_exp 100 and texp 40 give 140. Each entry
                // counts as one item.
                eqp_item_data.add_exp = equip_item.base_exp + chequip.rune.texp;
                eqp_item_data.ch_equip_id = pkg_item.ch_equip_id;
                eqp_item_data.equip_id = pkg_item.equip_id;
                eqp_item_data.equip_num = 1;
                eqp_item_data.order_by = pkg_item.order_by;
                eqp_item_data.add_base_exp = equip_item.base_exp;
                equips_info.Add(eqp_item_data);
            }
        }

        // Ascending add_exp order decides which runes OnClickAutoSelEatEquips takes first.
        equips_info.Sort(EatEquipItemCmp);

        return equips_info;
    }

    /// <summary>
    /// Orders by add_exp ascending, returning -1, 0 or 1. Since List.Sort is not stable, entries
    /// with equal values keep no defined order.
    /// </summary>
    private static int EatEquipItemCmp(object a, object b)
    {
        int ret = 0;
        if (((BaowuUpEquipItemData)a).add_exp == ((BaowuUpEquipItemData)b).add_exp)
        {
            ret = 0;
        }
        else if (((BaowuUpEquipItemData)a).add_exp < ((BaowuUpEquipItemData)b).add_exp)
        {
            ret = -1;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }
}
