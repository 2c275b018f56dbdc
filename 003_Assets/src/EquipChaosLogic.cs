/*
 * Drives the equipment chaos tab: it lists the character's bar items, shows the chosen item's
 * additional effects with lock toggles beside any pending chaos results, shows the book item cost,
 * and sends chaos, replace or keep requests through _equip_chaos_ctrl.model. GetSelOrderBy reads
 * the selection from the toggle group and caches _cur_sel_order_by and _cur_sel_equip_base, so the
 * other methods call it before using either field. GetLockEffectIdxs rebuilds _cur_luck_idxs and
 * _cur_luck_item_datas from the toggle states, and SetAddiEffectItem writes those states back when
 * the list is redrawn. UpdateUI rebuilds the item list first and then the chaos panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;
using System.Text;
using entity;
using mygui2;

/// <summary>
/// Tab logic hosted by an EquipStrongMainPanel parent, which OnShow, OnChange and OnSelSubTab cast
/// GetParentLogic() to and read or write.
/// </summary>
class EquipChaosLogic : UiLogicSelTab
{
    EquipStrongControl _equip_strong_ctrl;
    EquipBarControl _equip_bar_ctrl;
    EquipChaosControl _equip_chaos_ctrl;

    /// <summary>
    /// Container whose ToggleGroup GetSelOrderBy reads, so OnInit must have run before any
    /// selection is queried.
    /// </summary>
    GameObject _go_zhbei_bar_items;

    /// <summary>
    /// Order_by values of the locked additional effects. The loops compare them with indices
    /// running from 1 to the effect count, and GetLockEffectIdxs returns this same list object to
    /// its callers.
    /// </summary>
    List<int> _cur_luck_idxs = new List<int>();
    /// <summary>
    /// Item data of the locked effects, kept in step with _cur_luck_idxs and passed to
    /// InitAddiEffectsItemDatas when the panel is rebuilt.
    /// </summary>
    List<EquipChaosItemData> _cur_luck_item_datas = new List<EquipChaosItemData>();

    /// <summary>
    /// Selected bar slot as cached by the last GetSelOrderBy call. A value of 0 means no toggle is
    /// selected.
    /// </summary>
    int _cur_sel_order_by  = 0;

    /// <summary>
    /// Base record of the selected item, or null when nothing is selected. Its quality gates the
    /// chaos panel and picks the book item.
    /// </summary>
    EquipBase _cur_sel_equip_base = null;

    /// <summary>
    /// Returns the cached value without refreshing it, so it can lag the toggle group until
    /// GetSelOrderBy runs again.
    /// </summary>
    public int CurSelOrderBy
    {
        get
        {
            return _cur_sel_order_by;
        }
    }

    protected override void OnInit()
    {
        // Cached once at init for GetSelOrderBy. Other methods look up the same child again.
        _go_zhbei_bar_items = FindChild("@go_zhuangbei_items", false, true);
    }

    protected override void OnShow()
    {
        EquipStrongMainPanel esmp;

        // Locks are dropped on every show, so the panel opens with no effect locked.
        _cur_luck_idxs.Clear();
        _cur_luck_item_datas.Clear();
        UpdateUI();

        esmp = GetParentLogic() as EquipStrongMainPanel;
        // When the parent carries a pending sub-tab name, the parent is handed to SelSubTab.
        if (!string.IsNullOrEmpty(esmp.sel_sub_tab_name))
        {
            SelSubTab(esmp);
        }

        // Sets a flag on the chaos control each time the tab is shown.
        _equip_chaos_ctrl.is_chaos_done_one = true;
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// Routes three button ids: the first starts a chaos roll, the second matches the replace
    /// button that UpdateEquipChaosUI finds and confirms with replace, and the third matches the
    /// button shown beside it and confirms without replacing.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == null)
        {
            return;
        }

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(292988))
        {
            DoEquipChaos();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293010))
        {
            DoEquipChaosConfirm(true);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604))
        {
            DoEquipChaosConfirm(false);
        }
    }

    /// <summary>
    /// Vetoes changes to the additional-effect list, which is the list UpdateEquipChaosUI looks up
    /// with the same key, by setting _cur_event_data.canceled before OnChange runs.
    /// </summary>
    protected override void OnPreChange(string id)
    {
        ChItemBar chitem_bar;
        ChEquip equip;
        string error_str;

        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293036))
        {
            return;
        }

        chitem_bar = _equip_bar_ctrl.model.chItemBarDic[GetSelOrderBy()];
        equip = PluginMM.equipControl.model.GetEquipInfo(chitem_bar.ch_equip_id, chitem_bar.equip_id, 0ul);

        // A null or empty chaos list means no chaos result is waiting for confirmation.
        bool no_chaos_effect_values = equip.chaos_effect_values == null || equip.chaos_effect_values.Count <= 0;

        if (no_chaos_effect_values)
        {
            // A toggle that reports isOn passes without checks.
            if ((_cur_event_data.item as Toggle).isOn)
            {
                return;
            }

            // Other changes pass only while fewer effects are locked than exist. With 4 effects
            // and 4 locks the change is cancelled silently.
            if (_cur_luck_idxs.Count < equip.addi_effect_values.Count)
            {
                return;
            }

            _cur_event_data.canceled = true;
            return;
        }

        // While a chaos result is pending, every lock change is cancelled and a tip is shown. The
        // tip text depends on the toggle's isOn state.
        if ((_cur_event_data.item as Toggle).isOn)
        {
            error_str = Lang.GetString("@equip_barItem_badge_selChaosLockEffect_noMore");
        }
        else
        {
            error_str = Lang.GetString("@equip_barItem_badge_selChaosLockEffect_notOpen");
        }

        _cur_event_data.canceled = true;
        BaseMM.notice.ShowTip(error_str, false, false);
    }

    /// <summary>
    /// Handles two change ids. A lock toggle change recomputes the locks and the lock widgets. A
    /// change of the other id clears all locks and redraws the panel.
    /// </summary>
    protected override void OnChange(string id)
    {
        GameObject go;
        ChItemBar chitem_bar;
        ChEquip equip;
        int idx;
        GameObject go_chaos_book_info;
        bool is_can_lock;

        go = FindChild("@chaoyinyepai", false, true);

        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293036))
        {
            chitem_bar = _equip_bar_ctrl.model.chItemBarDic[GetSelOrderBy()];
            equip = PluginMM.equipControl.model.GetEquipInfo(chitem_bar.ch_equip_id, chitem_bar.equip_id, 0ul);

            // Locking stays open while at least two effects remain unlocked. With 4 effects, 2
            // locks gives 2 < 3 and allows more locking, while 3 locks gives 3 < 3, which is
            // false.
            is_can_lock = GetLockEffectIdxs().Count < equip.addi_effect_values.Count - 1;

            if (is_can_lock)
            {
                // Reactivates the indexed child for every effect, so widgets hidden by an earlier
                // pass come back.
                for (idx = 1; idx <= equip.addi_effect_values.Count; ++idx)
                {
                    mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293244) + idx + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293268), false, true).SetActive(true);
                }
            }
            else
            {
                // Hides the indexed child of the first unlocked effect only. At the limit, with 3
                // of 4 locked, that is the single remaining effect.
                for (idx = 1; idx <= equip.addi_effect_values.Count; ++idx)
                {
                    if (_cur_luck_idxs.Contains(idx))
                    {
                        continue;
                    }

                    mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293244) + idx + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293268), false, true).SetActive(false);
                    break;
                }
            }

            // The return value is not used. The call refreshes _cur_sel_equip_base, which
            // SetChaosBookUI reads to pick the book item, and the book count follows the lock
            // count that just changed.
            GetSelOrderBy();
            go_chaos_book_info = FindChild("@bookInfo", false, true);
            SetChaosBookUI(go_chaos_book_info);
            return;
        }

        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293372))
        {
            return;
        }

        // A new selection discards the locks of the previous item before the panel is rebuilt for
        // the new one.
        _cur_luck_idxs.Clear();
        _cur_luck_item_datas.Clear();
        UpdateEquipChaosUI();

        (GetParentLogic() as EquipStrongMainPanel).sel_chitem_bar_order_by = _cur_sel_order_by;
    }

    /// <summary>
    /// Selects the bar slot named by a numeric sub-tab id, for example "3" selects order_by 3, and
    /// redraws the panel. Convert.ToInt32 throws on non-numeric text, and the dictionary indexer
    /// throws if the slot is missing.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        int sel_order_by;
        GameObject go_zhbei_bar_items;
        UnityEngine.UI.List list;
        ChItemBar chitem_bar;

        if (!Visible)
        {
            return;
        }

        if (string.IsNullOrEmpty(sel_sub_id))
        {
            return;
        }

        sel_order_by = System.Convert.ToInt32(sel_sub_id);
        if (sel_order_by <= 0)
        {
            return;
        }

        go_zhbei_bar_items = FindChild("@go_zhuangbei_items", false, true);
        list = go_zhbei_bar_items.GetComponent<UnityEngine.UI.List>();

        chitem_bar = _equip_bar_ctrl.model.chItemBarDic[sel_order_by];
        // A slot with ch_equip_id 0 holds no equipment and is not selected.
        if (chitem_bar.ch_equip_id == 0)
        {
            return;
        }

        // The returned id is stored on the parent after the UI has been updated.
        list.SelectItemByData(chitem_bar, true, true);
        UpdateEquipChaosUI();

        (GetParentLogic() as EquipStrongMainPanel).sel_chitem_bar_order_by = GetSelOrderBy();
    }

    /// <summary>
    /// Both bar callbacks ignore their arguments and do a full redraw, which returns at once while
    /// the tab is hidden.
    /// </summary>
    public void OnEquipBarItemUpdate(ChItemBar item_data)
    {
        UpdateUI();
    }

    public void OnGetEquipBarInfo()
    {
        UpdateUI();
    }

    /// <summary>
    /// Redraws only when the updated equipment is the one in the selected slot, so changes to other
    /// items do not reset the panel.
    /// </summary>
    public void OnOneChEquipUpdate(ChEquip ch_equip)
    {
        if (!Visible)
        {
            return;
        }

        GetSelOrderBy();
        if (_cur_sel_order_by <= 0)
        {
            return;
        }

        ChItemBar chitem_bar = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        if (ch_equip.id == chitem_bar.ch_equip_id)
        {
            UpdateUI();
        }
    }

    void OnPackageUpdate()
    {
        if (!Visible)
        {
            return;
        }

        GetSelOrderBy();
        // Only the book count can change on a package update, and it is shown only for a selected
        // item of quality 5 or above, the same gate UpdateEquipChaosUI uses.
        if (_cur_sel_order_by <= 0 || _cur_sel_equip_base == null || _cur_sel_equip_base.quality < 5)
        {
            return;
        }

        GameObject go_chaos_book_info = FindChild("@bookInfo", false, true);
        SetChaosBookUI(go_chaos_book_info);
    }

    void UpdateUI()
    {
        if (!Visible)
        {
            return;
        }

        // The list is rebuilt first so that GetSelOrderBy, called inside UpdateEquipChaosUI, sees
        // the current toggles.
        UpdateZhBeiListUI();
        UpdateEquipChaosUI();
    }

    void UpdateZhBeiListUI()
    {
        GameObject go_zhuangbei_items = FindChild("@go_zhuangbei_items", false, true);
        var list = go_zhuangbei_items.GetComponent<UnityEngine.UI.List>();
        // The rows are built from whatever GetNoEmptyBarItems(false) returns, with
        // SetZhBeiItemData filling each row.
        List<ChItemBar> zhbei_bar_items = _equip_bar_ctrl.model.GetNoEmptyBarItems(false);
        list.UpdateItems(zhbei_bar_items, SetZhBeiItemData, 0);
    }

    /// <summary>
    /// Fills one bar row with data, name, equipment box, slot name, a count of effects by quality,
    /// and the red dot. The row is renamed before SetRedFlag is called because the flag path is
    /// built from the row name.
    /// </summary>
    void SetZhBeiItemData(GameObject go_zhbei_bar_item, ChItemBar item_data)
    {
        ChEquip equip;
        EquipBase equip_base;
        Dictionary<int, ChItemStrong> old_dic;
        GameObject go_equip_box;
        ChItemStrong chequip_strong;
        string order_by_name;
        string effect_str;
        int red_eff_cnt;
        int orange_eff_cnt;

        mygui_ext.SetData(go_zhbei_bar_item, item_data);
        // Name is a fixed prefix plus order_by. SetRedFlag depends on it to give each row its own
        // flag path.
        go_zhbei_bar_item.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293396) + item_data.order_by;

        old_dic = _equip_bar_ctrl.model.chItemStrongDic;
        equip = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id, 0ul);
        equip_base = DB.EquipBaseMap[equip.equip_id];

        go_equip_box = mygui_ext.FindChild(go_zhbei_bar_item, "@equip_box", false, true);
        // The strong level comes from chItemStrongDic keyed by the same order_by, and the indexer
        // throws if the slot has no entry.
        chequip_strong = old_dic[item_data.order_by];
        equip_ext.SetItemBarEquipBoxUI(go_equip_box, item_data.equip_id, chequip_strong.level, -1);

        order_by_name = EquipUtils.GetEquipBarOrderByName(item_data.order_by);
        mygui_ext.SetText(mygui_ext.FindChild(go_zhbei_bar_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293422), false, true), order_by_name);

        effect_str = "";
        red_eff_cnt = 0;
        orange_eff_cnt = 0;

        // A missing effect list is logged with both ids and leaves the count text empty.
        if (null == equip.addi_effect_values)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293456), new object[] { equip.id, equip.equip_id });
        }
        else
        {
            foreach (EquipAttrEffect v in equip.addi_effect_values)
            {
                var kv = EntityUtils.GetEntityFirstNo0KV(v);
                // Only qualities 5 and 7 are counted. Effects of any other quality add nothing to
                // the text.
                int quality = EquipUtils.GetAddiEffectQuality(kv.Key, kv.Value, equip_base.quality);
                if (quality == 5)
                {
                    orange_eff_cnt++;
                }
                else if (quality == 7)
                {
                    red_eff_cnt++;
                }
            }
        }

        // Red comes before orange. For 2 effects of quality 7 and 1 of quality 5 the text is "2"
        // plus the first label, then "1" plus the second.
        if (red_eff_cnt > 0)
        {
            effect_str = effect_str + red_eff_cnt + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293494));
        }

        if (orange_eff_cnt > 0)
        {
            effect_str = effect_str + orange_eff_cnt + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293522));
        }

        mygui_ext.SetText(mygui_ext.FindChild(go_zhbei_bar_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293554), false, true), effect_str);

        SetRedFlag(equip, go_zhbei_bar_item);
    }

    /// <summary>
    /// Rebuilds the chaos panel for the selected slot. It shows a message when there is no
    /// selection or the quality is below 5; otherwise it fills the title, box, effect lists, book
    /// cost and buttons, and applies the lock limit.
    /// </summary>
    void UpdateEquipChaosUI()
    {
        GameObject go_chaos_panel;
        GameObject go_equip_info;
        GameObject go_chaos_part;
        GameObject go_effects;
        ChItemBar chitem_bar;
        ChEquip equip;
        ChItemStrong chitem_strong;
        UnityEngine.UI.List addi_list;
        UnityEngine.UI.List chaos_list;
        GameObject go_chaos_book_info;
        GameObject go_btn_replace;
        int my_prof;
        int addi_eff_sum;
        int chaos_eff_sum;
        string btn_text;
        int idx;

        if (!Visible)
        {
            return;
        }

        GetSelOrderBy();

        if (_cur_sel_order_by <= 0)
        {
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293592), false, true).SetActive(false);
            mygui_ext.SetTextAndActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293622), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293652)));
            return;
        }

        // Equipment below quality 5 gets the message view and the chaos panel stays hidden.
        if (_cur_sel_equip_base.quality < 5)
        {
            FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293592), false, true).SetActive(false);
            mygui_ext.SetTextAndActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293622), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293684)));
            return;
        }

        go_chaos_panel = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293592), false, true);
        go_chaos_panel.SetActive(true);
        FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293622), false, true).SetActive(false);

        go_equip_info = mygui_ext.FindChild(go_chaos_panel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(285454), false, true);
        go_chaos_part = mygui_ext.FindChild(go_chaos_panel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(247758), false, true);
        go_effects = mygui_ext.FindChild(go_equip_info, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246534), false, true);

        equip_ext.SetEquipTitle(mygui_ext.FindChild(go_chaos_panel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(241756), false, true), _cur_sel_equip_base);

        chitem_bar = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        equip = PluginMM.equipControl.model.GetEquipInfo(chitem_bar.ch_equip_id, chitem_bar.equip_id, 0ul);
        chitem_strong = _equip_bar_ctrl.model.chItemStrongDic[_cur_sel_order_by];

        equip_ext.SetItemBarEquipBoxUI(mygui_ext.FindChild(go_chaos_panel, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244328), false, true), _cur_sel_equip_base.id, chitem_strong.level, -1);

        // The current locked item data goes to the model before the lists are drawn, so
        // InitAddiEffectsItemDatas can take them into account.
        _equip_chaos_ctrl.model.InitAddiEffectsItemDatas(equip, _cur_luck_item_datas);

        addi_list = mygui_ext.FindChild<UnityEngine.UI.List>(go_effects, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293036), false, true);
        addi_list.UpdateItems(_equip_chaos_ctrl.model.addi_effect_item_datas, SetAddiEffectItem, 0);

        chaos_list = mygui_ext.FindChild<UnityEngine.UI.List>(go_effects, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293734), false, true);
        chaos_list.UpdateItems(_equip_chaos_ctrl.model.chaos_effect_item_datas, SetChaosEffectItem, 0);

        go_chaos_book_info = mygui_ext.FindChild(go_chaos_part, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293778), false, true);
        SetChaosBookUI(go_chaos_book_info);

        go_btn_replace = mygui_ext.FindChild(go_chaos_part, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293010), false, true);

        // A non-empty chaos list means a result is pending. The replace and keep buttons and the
        // chaos effect area appear only then.
        if (_equip_chaos_ctrl.model.chaos_effect_item_datas.Count != 0)
        {
            mygui_ext.FindChild(go_chaos_part, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604), false, true).SetActive(true);
            go_btn_replace.SetActive(true);
            mygui_ext.FindChild(go_effects, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(285858), false, true).SetActive(true);

            my_prof = PluginMM.role.model.role.prof;
            addi_eff_sum = EntityUtils.CalcEffectsFCForAddiPerc(my_prof, EquipUtils.AddiEffects2Effects(equip.addi_effect_values));
            chaos_eff_sum = EntityUtils.CalcEffectsFCForAddiPerc(my_prof, EquipUtils.AddiEffects2Effects(equip.chaos_effect_values));

            // The marker is stripped first and then prefixed only when the chaos sum beats the
            // current sum. Without the strip, each redraw would add another marker.
            btn_text = mygui_ext.GetText(go_btn_replace).Replace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293812), "");
            mygui_ext.SetText(go_btn_replace, (chaos_eff_sum > addi_eff_sum ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293812) : "") + btn_text);
        }
        else
        {
            mygui_ext.FindChild(go_chaos_part, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(273604), false, true).SetActive(false);
            go_btn_replace.SetActive(false);
            mygui_ext.FindChild(go_effects, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(285858), false, true).SetActive(false);
        }

        // At the lock limit, with count >= effects - 1, the indexed child of every unlocked effect
        // is hidden. With 3 effects and 2 locked, the last free effect's child is hidden.
        if (_cur_luck_idxs.Count >= equip.addi_effect_values.Count - 1)
        {
            for (idx = 1; idx <= equip.addi_effect_values.Count; ++idx)
            {
                if (!_cur_luck_idxs.Contains(idx))
                {
                    mygui_ext.FindChild(go_effects, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293824) + idx + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293268), false, true).SetActive(false);
                }
            }
        }

        // Rebuilds the lock lists from the toggles just set by SetAddiEffectItem, so the fields
        // match what is on screen.
        GetLockEffectIdxs();
    }

    void SetChaosEffectItem(GameObject go_item, EquipChaosItemData item_data)
    {
        string text;

        // The label is the localized "equip_attr_effect_" key followed by "+" and the value, so a
        // value of 50 ends in "+50". The text is colored by chaos_quality.
        text = Lang.GetString("equip_attr_effect_" + item_data.effect_type_value.Key) + "+" + item_data.effect_type_value.Value;

        mygui_ext.SetText(go_item, text);

        equip_ext.SetEquipTitleByQuality(go_item, item_data.chaos_quality);
    }

    void SetAddiEffectItem(GameObject go_item, EquipChaosItemData item_data)
    {
        string text;

        // The data is stored on the row so GetLockEffectIdxs can read order_by back from it.
        mygui_ext.SetData(go_item, item_data);

        go_item.name = "@addi_effect_item_data" + item_data.order_by;

        mygui_ext.FindChild(go_item, "@btn_body/@chaos_lock", false, true).SetActive(true);

        // The lock state is restored from _cur_luck_idxs, so locks survive each list rebuild.
        mygui_ext.FindChild<UnityEngine.UI.Toggle>(go_item, "@btn_body/@chaos_lock", false, true).isOn = _cur_luck_idxs.Contains(item_data.order_by);

        text = Lang.GetString("equip_attr_effect_" + item_data.effect_type_value.Key) + "+" + item_data.effect_type_value.Value;

        mygui_ext.SetText(mygui_ext.FindChild(go_item, "@btn_body/@txt_text2", false, true), text);

        equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild(go_item, "@btn_body/@txt_text2", false, true), item_data.chaos_quality);
    }

    /// <summary>
    /// Shows the book item for the selected quality, how many the player owns, and how many a roll
    /// needs. It needs _cur_sel_equip_base to be set.
    /// </summary>
    void SetChaosBookUI(GameObject go_chaos_book_info)
    {
        int chaos_book_eid;
        int chaos_book_need_num;
        int equip_num;
        GameObject go_equip_box;
        EquipBase equip_base;

        go_chaos_book_info.SetActive(true);

        chaos_book_eid = entity.EquipConfig.quality2chaos_book_eid[_cur_sel_equip_base.quality];
        equip_num = PluginMM.packageControl.model.GetEquipNumberByID(chaos_book_eid, false);

        go_equip_box = mygui_ext.FindChild(go_chaos_book_info, "@equip_box", false, true);
        equip_ext.SetEquipBoxUI(go_equip_box, chaos_book_eid, equip_num, 0, 0, true, false, true, -1);

        mygui_ext.SetText(mygui_ext.FindChild(go_chaos_book_info, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293924), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(293950)));

        equip_base = DB.EquipBaseMap[chaos_book_eid];
        // The cost depends only on the number of locked effects, so locking or unlocking changes
        // the shown count.
        chaos_book_need_num = EquipUtils.GetEquipChaosBookNum(_cur_luck_idxs.Count);

        mygui_ext.SetText(mygui_ext.FindChild(go_chaos_book_info, "@btn_body/@txt_num2", false, true), Lang.GetString("@equip_chaos_need_item_cnt", new object[] { equip_base.title, chaos_book_need_num }));

        mygui_ext.SetData(go_equip_box, equip_base);
    }

    /// <summary>
    /// Starts a chaos roll. It checks the book count, then asks for confirmation when a pending
    /// result would be lost, either because it has more high-quality effects of some key or because
    /// it scores higher. Otherwise it sends the request directly.
    /// </summary>
    void DoEquipChaos()
    {
        ChItemBar used_item_bar;
        int my_prof;
        ChEquip equip;
        int addi_eff_sum;
        int chaos_eff_sum;
        Dictionary<string, int> addi_red_cnt_dict;
        Dictionary<string, int> chaos_red_cnt_dict;
        EquipBase equip_base;
        int chaos_book_eid;
        int num;
        int need_num;
        List<int> lock_effect_idxs;

        GetSelOrderBy();
        used_item_bar = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        my_prof = PluginMM.role.model.role.prof;
        equip = PluginMM.equipControl.model.GetEquipInfo(used_item_bar.ch_equip_id, used_item_bar.equip_id, 0ul);
        equip_base = DB.EquipBaseMap[used_item_bar.equip_id];

        chaos_book_eid = entity.EquipConfig.quality2chaos_book_eid[_cur_sel_equip_base.quality];
        num = PluginMM.packageControl.model.GetEquipNumberByID(chaos_book_eid, false);
        need_num = EquipUtils.GetEquipChaosBookNum(_cur_luck_idxs.Count);

        // Too few books opens the item-get view for that book, and no request is sent.
        if (num < need_num)
        {
            PluginMM.packageControl.ShowItemGet(chaos_book_eid);
            return;
        }

        lock_effect_idxs = GetLockEffectIdxs();

        // These checks run only while a chaos result is pending, since a new roll would replace
        // it.
        if (null != equip.chaos_effect_values)
        {
            addi_red_cnt_dict = new Dictionary<string, int>();
            foreach (EquipAttrEffect v in equip.addi_effect_values)
            {
                var kv = EntityUtils.GetEntityFirstNo0KV(v);
                int quality = EquipUtils.GetAddiEffectQuality(kv.Key, kv.Value, equip_base.quality);
                if (quality >= 7)
                {
                    // Counts effects of quality 7 or above per effect key.
                    addi_red_cnt_dict[kv.Key] = addi_red_cnt_dict.ContainsKey(kv.Key) ? addi_red_cnt_dict[kv.Key] + 1 : 1;
                }
            }

            chaos_red_cnt_dict = new Dictionary<string, int>();
            foreach (EquipAttrEffect chaosEffect in equip.chaos_effect_values)
            {
                var kv = EntityUtils.GetEntityFirstNo0KV(chaosEffect);
                int quality = EquipUtils.GetAddiEffectQuality(kv.Key, kv.Value, equip_base.quality);
                if (quality >= 7)
                {
                    chaos_red_cnt_dict[kv.Key] = chaos_red_cnt_dict.ContainsKey(kv.Key) ? chaos_red_cnt_dict[kv.Key] + 1 : 1;
                }
            }

            foreach (var q in chaos_red_cnt_dict.Keys)
            {
                int my_q_num = addi_red_cnt_dict.ContainsKey(q) ? addi_red_cnt_dict[q] : 0;
                // If the pending result has more such effects for any key, the player is asked
                // first. For example, 2 for a key in the result against 1 on the item asks for
                // confirmation.
                if (my_q_num < chaos_red_cnt_dict[q])
                {
                    // The delegate reads _cur_sel_order_by when the player confirms, and
                    // lock_effect_idxs is the shared _cur_luck_idxs list, so it holds the locks as
                    // they stand at that moment.
                    CommonMessagePanel.ShowYesNo("", Lang.GetString("equip_chaos_addi_effect_item_confirm"), delegate()
                    {
                        _equip_chaos_ctrl.model.SendEquipChaos(_cur_sel_order_by, used_item_bar, lock_effect_idxs, true);
                    }, null, "@btn_enter", 0);
                    return;
                }
            }
        }

        addi_eff_sum = EntityUtils.CalcEffectsFCForAddiPerc(my_prof, EquipUtils.AddiEffects2Effects(equip.addi_effect_values));
        chaos_eff_sum = EntityUtils.CalcEffectsFCForAddiPerc(my_prof, EquipUtils.AddiEffects2Effects(equip.chaos_effect_values));

        // When the pending result is not stronger, the roll is sent at once. The last argument
        // reflects whether the looked-up object is active.
        if (chaos_eff_sum <= addi_eff_sum)
        {
            _equip_chaos_ctrl.model.SendEquipChaos(_cur_sel_order_by, used_item_bar, lock_effect_idxs, UnityEngine.ugui_ext.IsActive(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(294258), false, true)));
            return;
        }

        CommonMessagePanel.ShowYesNo("", Lang.GetString("equip_chaos_cost_item_confirm"), delegate()
        {
            _equip_chaos_ctrl.model.SendEquipChaos(_cur_sel_order_by, used_item_bar, lock_effect_idxs, true);
        }, null, "@btn_enter", 0);
    }

    /// <summary>
    /// Sends a replace (true) or keep (false) decision on the pending result, and first asks the
    /// player when the choice keeps the weaker set of effects.
    /// </summary>
    void DoEquipChaosConfirm(bool is_replace)
    {
        ChItemBar used_item_bar;
        int my_prof;
        ChEquip equip;
        int addi_eff_sum;
        int chaos_eff_sum;

        GetSelOrderBy();
        used_item_bar = _equip_bar_ctrl.model.chItemBarDic[_cur_sel_order_by];
        my_prof = PluginMM.role.model.role.prof;

        equip = PluginMM.equipControl.model.GetEquipInfo(used_item_bar.ch_equip_id, used_item_bar.equip_id, 0ul);

        addi_eff_sum = EntityUtils.CalcEffectsFCForAddiPerc(my_prof, EquipUtils.AddiEffects2Effects(equip.addi_effect_values));
        chaos_eff_sum = EntityUtils.CalcEffectsFCForAddiPerc(my_prof, EquipUtils.AddiEffects2Effects(equip.chaos_effect_values));

        if (is_replace)
        {
            // Replacing with a result whose sum is equal or higher goes through directly, while a
            // lower sum, such as 900 against 1000, asks first.
            if (chaos_eff_sum >= addi_eff_sum)
            {
                _equip_chaos_ctrl.model.SendEquipChaosConfirm(_cur_sel_order_by, used_item_bar, is_replace);
                return;
            }

            CommonMessagePanel.ShowYesNo("", Lang.GetString("equip_chaos_addi_eff_confirm"), delegate()
            {
                _equip_chaos_ctrl.model.SendEquipChaosConfirm(_cur_sel_order_by, used_item_bar, is_replace);
            }, null, "@btn_enter", 0);
            return;
        }

        // Keeping the current effects goes through when the result is not stronger, and asks first
        // when the result sum is higher.
        if (chaos_eff_sum <= addi_eff_sum)
        {
            _equip_chaos_ctrl.model.SendEquipChaosConfirm(_cur_sel_order_by, used_item_bar, is_replace);
            return;
        }

        CommonMessagePanel.ShowYesNo("", Lang.GetString("equip_chaos_addi_show_confirm"), delegate()
        {
            _equip_chaos_ctrl.model.SendEquipChaosConfirm(_cur_sel_order_by, used_item_bar, is_replace);
        }, null, "@btn_enter", 0);
    }

    /// <summary>
    /// Rebuilds both lock lists from the isOn state of every row's lock toggle. It returns the
    /// field itself rather than a copy, so later rebuilds change lists that callers still hold.
    /// </summary>
    List<int> GetLockEffectIdxs()
    {
        GameObject go;
        EquipChaosItemData item_data;

        _cur_luck_idxs.Clear();
        _cur_luck_item_datas.Clear();

        UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("@chaoyinyepai", false, true);

        for (int ii = 0; ii < list.ItemCount; ++ii)
        {
            go = list.GetItem(ii);
            
            item_data = mygui_ext.GetData(go) as EquipChaosItemData;

            bool is_lock = mygui_ext.FindChild<UnityEngine.UI.Toggle>(go, "@btn_body/@chaos_lock", false, true).isOn;

            if (is_lock)
            {
                _cur_luck_idxs.Add(item_data.order_by);
                _cur_luck_item_datas.Add(item_data);
            }
        }

        return _cur_luck_idxs;
    }

    /// <summary>
    /// Caches the slot and base of the first selected toggle, or 0 and null when none is selected.
    /// Callers check for a value of 0 or less before they use the base.
    /// </summary>
    int GetSelOrderBy()
    {
        UnityEngine.UI.Toggle toggle;
        ChItemBar chitem_bar;

        toggle = _go_zhbei_bar_items.GetComponent<UnityEngine.UI.ToggleGroup>().GetFirstSelected();

        if (null != toggle)
        {
            chitem_bar = mygui_ext.GetData(toggle) as ChItemBar;
            _cur_sel_order_by = chitem_bar.order_by;
            _cur_sel_equip_base = DB.EquipBaseMap[chitem_bar.equip_id];
        }
        else
        {
            _cur_sel_order_by = 0;
            _cur_sel_equip_base = null;
        }

        return _cur_sel_order_by;
    }

    /// <summary>
    /// Adds or removes the red dot for one bar row. Once the chaos control's is_already_red_flaged
    /// is set, every row's flag is removed.
    /// </summary>
    void SetRedFlag(ChEquip ch_equip, GameObject go_item)
    {
        bool has_red_flag;
        string path;

        if (_equip_chaos_ctrl.is_already_red_flaged)
        {
            has_red_flag = false;
        }
        else
        {
            has_red_flag = _equip_chaos_ctrl.isHasRedFlag(ch_equip);
        }

        // The path is a prefix plus the row name that SetZhBeiItemData assigned, making it unique
        // per order_by.
        path = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(294566) + go_item.name;

        if (!has_red_flag)
        {
            UILogic.RemoveFlag(path);
            return;
        }

        // The dot is offset by -14 and -19 from its anchor.
        UILogic.AddFlag(path, FlagType.RedDot, null, false, -14f, -19f);
    }
}
