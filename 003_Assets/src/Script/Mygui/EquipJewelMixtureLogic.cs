/*
 * Drives the jewel-combining tab: it lists the owned jewels of the chosen type, tracks one
 * selected jewel and works out the target level, combine count and gold cost for the request. Most
 * refreshes run UpdateJewelMixtureUI, then DealSelectedJewel, which runs the upgrade preview, the
 * settings panel and the gold line in that order, because each step reads fields the one before it
 * sets. The private fields hold the selection that these steps and the click, change and slider
 * handlers share. The gold figure is stored on the need_gold object and read back when the combine
 * button is pressed, and the request goes out directly or after a yes/no prompt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;

/// <summary>
/// 装备宝石合成逻辑类
/// </summary>
partial class EquipJewelMixtureLogic : UiLogicSelTab
{
    /// <summary>
    /// Supplies the per-type jewel counts from the package and the model that sends the combine
    /// request.
    /// </summary>
    private EquipJewelControl _equip_jewel_ctrl;
    /// <summary>
    /// Read by JewelListCmp to get each jewel's level while sorting the list.
    /// </summary>
    private SafeDictionary<int, EquipBase> _equip_base_map;
    private int _sel_jewel_eid = 0;					// 当前选择的宝石装备编号
    private EquipBase _sel_equip_base = null;		// 当前选择宝石的装备属性
    private int _sel_jewel_own_num = 0;				// 当前选择宝石的拥有数量
    private int _sel_jewel_upgraded_lev = 0;		// 当前选择宝石的升级等级
    private int _sel_jewel_mixtrue_num = 0;			// 当前选择宝石要合成的数量

    protected override void OnInit() { }

    protected override void OnShow()
    {
        UpdateUI();

        EquipJewelMainPanel panel = GetParentLogic() as EquipJewelMainPanel;
        if (string.IsNullOrEmpty(panel.sel_sub_tab_name))
        {
        	return;
        }

        SelSubTab(panel);
    }

    protected override void OnHide() { }

    protected override void OnClick(string id)
    {

        // Both step buttons lead to the same handler, which reads the value back from the number
        // input.
        if (id == UIEventParam.mix_num_add_one || id == UIEventParam.mix_num_sub_one)
        {
            DealMixNumChanged();
        }
        else if (id == UIEventParam.do_mixture)
        {
            DoJewelMixture();
        }
    }

    protected override void OnPreChange(string id)
    {
        if (id == UIEventParam.jewel_ctrl_slider)
        {
            float sel_level = _cur_sender.gameObject.GetComponent<Slider>().value;
            // Vetoes any slider value at or below the selected jewel's own level, since a combine
            // must raise the level.
            if (_sel_equip_base.jewel_level >= sel_level)
            {
                _cur_event_data.canceled = true;
            }
        }
    }

    protected override void OnChange(string id)
    {
        if (id == UIEventParam.rb_jewel_type)
        {
            UpdateJewelMixtureUI();
        }
        else if (id == UIEventParam.rb_jewel_item)
        {
            // The toggle's data is the EquipItem bound in SetJewelItemData, so its equip_id is the
            // jewel id.
            Toggle sel_tg = _cur_sender.gameObject.GetComponent<ToggleGroup>().GetFirstSelected();
            if (sel_tg == null)
            {
                return;
            }
            EquipItem sel_item = sel_tg.GetData() as EquipItem;
            _sel_jewel_eid = sel_item.equip_id;
            _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
            // The owned count comes from the package model here, while the list refresh takes it
            // from the per-type map.
            _sel_jewel_own_num = PluginMM.packageControl.model.GetEquipNumberByID(_sel_jewel_eid, false);
        	DealSelectedJewel();
        }
        else if (id == UIEventParam.rb_mixture_type)
        {
            // Skipped while hidden, because UpdateJewelMixtureSetUI looks up child objects and
            // toggle state.
            if (Visible)
            {
                UpdateJewelMixtureSetUI();
            }
        }
        else if (id == UIEventParam.jewel_ctrl_slider)
        {
            DealMixLevelChanged();
        }
        else if (id == UIEventParam.mix_num_input)
        {
        	DealMixNumChanged();
        }
    }

    public void OnPackageUpdate()
    {
        UpdateUI();
    }

    public override void OnSelSubTab(string sel_sub_id)
    {
        // The sub-tab id is a jewel equip id. Convert.ToInt32 throws on text that isn't an
        // integer.
        int lev = Convert.ToInt32(sel_sub_id);

        EquipBase data = DB.EquipBaseMap[lev];

        string effect_type = EquipUtils.GetJewelEffectTypeBySort(data.equip_sort_id);
        // The type toggle must be chosen first, so that the list refresh below reads the matching
        // type through GetCurSelJewelSortId.
        FindChild<ToggleGroup>(UIEventParam.mixture_types).SelectItemById(effect_type);

        GameObject obj_jewel_items = FindChild(UIEventParam.jewel_items);
        // The item's name follows the tag_jewel plus id pattern that SetJewelItemData gives each
        // row.
        obj_jewel_items.GetComponent<ToggleGroup>().SelectItemById(UIEventParam.tag_jewel + lev);

        _sel_jewel_eid = lev;
        _sel_equip_base = data;

        Dictionary<int, int> jewels = _equip_jewel_ctrl.GetPackageJewelsBySort(data.equip_sort_id);
        // The indexer throws KeyNotFoundException unless the jewel is in the package map for its
        // type, so the id must name an owned jewel.
        _sel_jewel_own_num = jewels[_sel_jewel_eid];

        UpdateJewelMixtureUI();
    }

    private void UpdateUI()
    {
        bool is_visible = Visible;
        if (is_visible)
        {
            UpdateJewelTypesUI();
            UpdateJewelMixtureUI();
        }
    }

    /// <summary>
    /// 刷新宝石分类信息
    /// </summary>
    private void UpdateJewelTypesUI()
    {
        GameObject parent = FindChild(UIEventParam.mixture_types);
        parent.FindChild(UIEventParam.jewel_type_tips, false).SetActive(false);

        GameObject guard_jewel = parent.FindChild(UIEventParam.jewel_guard_mix, false);
        GameObject forward_jewel = parent.FindChild(UIEventParam.jewel_forward_mix, false);
        GameObject def_jewel = parent.FindChild(UIEventParam.jewel_def_mix, false);
        // Each type toggle stores a sort id as its data; GetCurSelJewelSortId reads it back to
        // filter the list.
        GameObject hp_jewel = parent.FindChild("jewel_hp_mix", false);
        GameObject magic_jewel = parent.FindChild(UIEventParam.jewel_magic_mix, false);
        GameObject add_exp_jewel = parent.FindChild(UIEventParam.jewel_add_exp_mix, false);
        GameObject lucky_jewel = parent.FindChild(UIEventParam.jewel_lucky_mix, false);
        GameObject drop_jewel = parent.FindChild(UIEventParam.jewel_drop_mix, false);

        guard_jewel.SetData(2404);
        forward_jewel.SetData(2402);
        def_jewel.SetData(2405);
        hp_jewel.SetData(2401);
        magic_jewel.SetData(2406);
        add_exp_jewel.SetData(2407);
        lucky_jewel.SetData(2408);
        drop_jewel.SetData(2409);

        // The last four types are shown only when IsFuncOpen(171) is true; the first four are
        // always shown.
        bool is_func_open = IsFuncOpen(171);
        magic_jewel.SetActiveIfNeed(is_func_open);
        add_exp_jewel.SetActiveIfNeed(is_func_open);
        lucky_jewel.SetActiveIfNeed(is_func_open);
        drop_jewel.SetActiveIfNeed(is_func_open);
    }

    /// <summary>
    /// 刷新宝石合成板块信息
    /// </summary>
    private void UpdateJewelMixtureUI()
    {
        bool is_visible = Visible;
        if (!is_visible)
        {
            return;
        }

        GameObject jewel_list = FindChild(UIEventParam.jewel_list);
        // Every child is turned on and the empty-list tip turned off before the list is rebuilt.
        jewel_list.SetChildsActive(true);
        jewel_list.FindChild(UIEventParam.default_tips, false).SetActive(false);

        Dictionary<int, int> jewel2nums = _equip_jewel_ctrl.GetPackageJewelsBySort(GetCurSelJewelSortId());
        List<EquipItem> jewels_show = FormatJewelsTable(jewel2nums);

        List lst_jewels_item = jewel_list.FindChild(UIEventParam.lst_jewels, false).GetComponent<List>();
        lst_jewels_item.UpdateItems<EquipItem>(jewels_show, SetJewelItemData);

        // With no jewels of this type the selection is cleared and only the tip is shown, so later
        // code never sees a stale id.
        if (jewels_show.Count == 0)
        {
            _sel_jewel_eid = 0;
            _sel_equip_base = null;
            _sel_jewel_own_num = 0;
            jewel_list.SetChildsActive(false);
            GameObject tips = jewel_list.FindChild(UIEventParam.default_tips, false);
            tips.SetTextAndActive(Lang.GetString("equip_jewel_notips"));
            return;
        }

        // A previous selection is kept only if that jewel is still in the new list, for example
        // after combining used up the last one.
        if (_sel_jewel_eid > 0)
        {
            bool is_exsit = false;
            foreach (EquipItem item in jewels_show)
            {
                if (item.equip_id == this._sel_jewel_eid)
                {
                    is_exsit = true;
                    break;
                }
            }
            if (!is_exsit)
            {
                _sel_jewel_eid = 0;
            }
        }
        // Falls back to the first entry, which after the sort has the lowest level. Since every
        // listed id came from jewel2nums, the lookup below always finds it.
        _sel_jewel_eid = _sel_jewel_eid > 0 ? this._sel_jewel_eid : jewels_show[0].equip_id;
        _sel_equip_base = DB.EquipBaseMap[_sel_jewel_eid];
        _sel_jewel_own_num = jewel2nums[_sel_jewel_eid];

        ToggleGroup tbg_jewels = FindChild<ToggleGroup>(UIEventParam.jewel_items);
        Toggle current_tg = tbg_jewels.GetFirstSelected();
        // The toggle group is set only when its current choice differs from the chosen id.
        bool is_selected = current_tg != null && (current_tg.GetData() as EquipItem).equip_id == _sel_jewel_eid;
        if (!is_selected)
        {
            tbg_jewels.SelectItemById(UIEventParam.tag_jewel + _sel_jewel_eid);
        }
        DealSelectedJewel();
    }

    /// <summary>
    /// 刷新当前选中宝石升级信息
    /// </summary>
    private void UpdateSelJewelUpgradeUI()
    {
        GameObject obj_sel_jewel = FindChild(UIEventParam.jewel_sel);
        GameObject obj_sel_mix_jewel = FindChild(UIEventParam.jewel_sel_mix);

        // With nothing selected, the source and result boxes are hidden and the combine label
        // shows its default text.
        if (_sel_jewel_eid <= 0)
        {
            obj_sel_jewel.FindChild(UIEventParam.lb_mix_name, false).SetActive(false);
            obj_sel_jewel.FindChild(UIEventParam.jewel_icon, false).SetActive(false);
            obj_sel_jewel.FindChild(UIEventParam.lb_num, false).SetActive(false);
            obj_sel_mix_jewel.FindChild(UIEventParam.lb_mix_name, false).SetActive(false);
            obj_sel_mix_jewel.FindChild(UIEventParam.jewel_icon, false).SetActive(false);
            obj_sel_mix_jewel.FindChild(UIEventParam.lb_num, false).SetActive(false);
            FindChild(UIEventParam.lb_jewel_mix).SetText(UIEventParam.txt_mix_default);
            return;
        }

        int jewel_level = _sel_equip_base.jewel_level;	// 当前宝石等级
        equip_ext.SetEquipBoxNoTips(obj_sel_jewel, _sel_jewel_eid, _sel_jewel_own_num);
        // The preview always targets one level up; the slider in DealMixLevelChanged can choose a
        // higher level.
        _sel_jewel_upgraded_lev = jewel_level + 1; 	// 升级后等级

        int mix_num = EquipUtils.GetEnMixJewelNum(jewel_level, _sel_jewel_upgraded_lev, _sel_jewel_own_num);
        // The count is never below 1. If the helper returns 0, the result box still shows 1.
        _sel_jewel_mixtrue_num = mix_num < 1 ? 1 : mix_num;

        int out_jewel_id = EquipUtils.GetJewelIdBySortLev(_sel_equip_base.equip_sort_id, _sel_jewel_upgraded_lev);			// 合成后宝石id
        equip_ext.SetEquipBoxNoTips(obj_sel_mix_jewel, out_jewel_id, _sel_jewel_mixtrue_num);

        FindChild(UIEventParam.lb_jewel_mix).SetText(Lang.GetString("equip_ctrl_mix", 3, 1));
    }

    /// <summary>
    /// 刷新宝石属性设置板块UI
    /// </summary>
    private void UpdateJewelMixtureSetUI()
    {
        bool is_show_set = false;
        // The settings panel appears only when a jewel is selected and the rb_mixture_type1 toggle
        // is on.
        if (_sel_jewel_eid > 0)
        {
            is_show_set = FindChild(UIEventParam.rb_mixture_type1).GetComponent<Toggle>().isOn;
        }

        if (!is_show_set)
        {
            HideJewelMixtrueSetUI();
            return;
        }

        FindChild(UIEventParam.mix_set).SetActive(true);
        FindChild(UIEventParam.gold_tips).SetActive(true);
        GameObject slider = FindChild(UIEventParam.mix_set_range);
        // Puts the slider and the number input in line with the target level and count the preview
        // just set.
        slider.GetComponent<Slider>().value = _sel_jewel_upgraded_lev;

        // 设置要合成数量
        FindChild<NumberInput>(UIEventParam.jewel_num_set).Value = _sel_jewel_mixtrue_num;
    }

    /// <summary>
    /// 隐藏宝石合成属性区
    /// </summary>
    private void HideJewelMixtrueSetUI()
    {
        FindChild(UIEventParam.mix_set).SetActive(false);
        FindChild(UIEventParam.gold_tips).SetActive(false);
    }

    /// <summary>
    /// 设置当前宝石列表项
    /// </summary>
    /// <param name="obj_jewel_item">Object jewel_item.</param>
    /// <param name="item_data">Item_data.</param>
    private void SetJewelItemData(GameObject obj_jewel_item, EquipItem item_data)
    {
        obj_jewel_item.SetData(item_data);
        // This name lets SelectItemById find the row by jewel id.
        obj_jewel_item.name = UIEventParam.tag_jewel + item_data.equip_id;

        equip_ext.SetEquipBoxNoTips(obj_jewel_item, item_data.equip_id, item_data.stack_num);

        EquipBase jewel = DB.EquipBaseMap[item_data.equip_id];
        obj_jewel_item.FindChild(UIEventParam.jewel_lev, false).SetText(jewel.jewel_level.ToString());
    }

    /// <summary>
    /// 刷新金币消耗信息
    /// </summary>
    private void UpdateNeedGoldUI()
    {
        if (!Visible)
        {
            return;
        }

        GameObject obj_gold = FindChild(UIEventParam.need_gold);
        // The flag starts out as "a jewel is selected"; it is reused below to mean that the cost
        // is zero or less.
        bool is_gold_enough = _sel_jewel_eid > 0;

        if (!is_gold_enough)
        {
            obj_gold.SetActive(false);
            return;
        }
        int jewel_lev = _sel_equip_base.jewel_level;	// 当前宝石等级
        // 当前选中合成宝石等级
        _sel_jewel_upgraded_lev = Convert.ToInt32(FindChild(UIEventParam.mix_sel_lev).GetText());

        int mix_num = EquipUtils.GetMixtrueNeedJewelNum(jewel_lev, _sel_jewel_upgraded_lev, _sel_jewel_mixtrue_num);
        // Gold is charged only for the jewels still lacking. For example, a price of 100, a need
        // of 6 and 4 owned gives 200; with 6 or more owned the result is zero or less.
        int consumt_gold = PluginMM.equipControl.model.GetEquipPrice(_sel_jewel_eid) * (mix_num - _sel_jewel_own_num);
        // The figure is stored before the zero check, so DoJewelMixture reads the latest value,
        // zero included.
        obj_gold.SetData(consumt_gold);

        // With nothing to pay, the gold line is hidden.
        is_gold_enough = consumt_gold <= 0;
        if (is_gold_enough)
        {
            obj_gold.SetActive(false);
            return;
        }
        obj_gold.SetTextAndActive(Lang.GetString(UIEventParam.lk_use_gold, TipsUtils.GetConsumeTips(consumt_gold)));
    }

    /// <summary>
    /// 执行宝石合成操作
    /// </summary>
    private void DoJewelMixture()
    {
        object obj_consume_gold = FindChild(UIEventParam.need_gold).GetData();
        // Reads the cost stored by UpdateNeedGoldUI, so that method must have run for the current
        // selection.
        int consumt_gold = Convert.ToInt32(obj_consume_gold);
        _sel_jewel_upgraded_lev = Convert.ToInt32(FindChild(UIEventParam.mix_sel_lev).GetText());

        string content = "";
        string tips = Lang.GetString(UIEventParam.lk_need_consume_gold, TipsUtils.GetConsumeTips(consumt_gold));
        // The delegate reads the fields when the player confirms, not when the dialog opens.
        Action sure_fun = delegate ()
        {
            _equip_jewel_ctrl.model.SendJewelMixture(_sel_jewel_eid, _sel_jewel_mixtrue_num, _sel_jewel_upgraded_lev);
        };

        // With no gold due, the request is sent straight away with no prompt.
        if (consumt_gold <= 0)
        {
            _equip_jewel_ctrl.model.SendJewelMixture(_sel_jewel_eid, _sel_jewel_mixtrue_num, _sel_jewel_upgraded_lev);
            return;
        }
        CommonMessagePanel.ShowYesNo(content, tips, sure_fun, null, UIEventParam.lk_not_mixture_tips);
    }

    /// <summary>
    /// 处理选中宝石
    /// </summary>
    private void DealSelectedJewel()
    {
    	GameObject parent = FindChild(UIEventParam.jewel_list);
        // Jewels at level 9 or above are treated as maxed. This method needs _sel_equip_base to be
        // set, and callers set it before calling.
        bool is_level_vaild = _sel_equip_base.jewel_level < 9;

        if (!is_level_vaild)
        {
        	// Clears the selection so that the later steps, which check _sel_jewel_eid > 0, treat
        	// nothing as selected.
        	_sel_jewel_eid = 0;
        	_sel_equip_base = null;
        	_sel_jewel_own_num = 0;
            parent.SetChildsActive(false);
            parent.FindChild(UIEventParam.remind_tips, false).SetActive(true);
            parent.FindChild(UIEventParam.default_tips, false).SetTextAndActive(Lang.GetString(UIEventParam.lk_jewel_max_level));
            return;
        }

        parent.SetChildsActive(true);
        parent.FindChild(UIEventParam.default_tips, false).SetActive(false);
        // Order matters: the upgrade preview sets the target level and count, and the settings
        // panel and the gold line then read them.
        UpdateSelJewelUpgradeUI();
        UpdateJewelMixtureSetUI();
        UpdateNeedGoldUI();
    }

    /// <summary>
    /// 处理合成数量改变
    /// </summary>
    private void DealMixNumChanged()
    {
        _sel_jewel_mixtrue_num = FindChild(UIEventParam.jewel_num_set, false).GetComponent<NumberInput>().Value;
        // The flag is true when the count is positive. A zero or negative entry is reset to 1 and
        // written back to the input.
        bool is_default_num = _sel_jewel_mixtrue_num > 0;
        if (is_default_num == false)
        {
            _sel_jewel_mixtrue_num = 1;
            FindChild<NumberInput>(UIEventParam.jewel_num_set).Value = _sel_jewel_mixtrue_num;
        }

    	// Shows the chosen count on the mix_num label, then recomputes the gold cost for it.
    	GameObject obj_num = FindChild(UIEventParam.mix_num);
        obj_num.SetActive(true);
        obj_num.SetText(_sel_jewel_mixtrue_num.ToString());
        UpdateNeedGoldUI();
    }

    /// <summary>
    /// 处理合成等级改变
    /// </summary>
    private void DealMixLevelChanged()
    {
        _sel_jewel_upgraded_lev = Convert.ToInt32((_cur_sender as Slider).value);
        // The target must be above the current level. For example, at level 3 a slider value of 3
        // is pushed back to 4 and the method returns.
        bool is_level_vaild = _sel_equip_base.jewel_level < _sel_jewel_upgraded_lev;

        if (is_level_vaild == false)
        {
            (_cur_sender as Slider).value = _sel_equip_base.jewel_level + 1;
            return;
        }

        int out_jewel_id = EquipUtils.GetJewelIdBySortLev(_sel_equip_base.equip_sort_id, _sel_jewel_upgraded_lev);
    	GameObject obj_jewel_mix = FindChild(UIEventParam.jewel_sel_mix);
        // The count is recomputed for the new target and, as in the preview, never drops below 1.
        int mix_num = EquipUtils.GetEnMixJewelNum(_sel_equip_base.jewel_level, _sel_jewel_upgraded_lev, _sel_jewel_own_num);

        _sel_jewel_mixtrue_num = mix_num < 1 ? 1 : mix_num;
        equip_ext.SetEquipBoxNoTips(obj_jewel_mix, out_jewel_id, _sel_jewel_mixtrue_num);

        // Updates the panel and the gold line with the new target level and count.
        UpdateJewelMixtureSetUI();
        UpdateNeedGoldUI();
    }

    /// <summary>
    /// 获得当前选择宝石分类
    /// </summary>
    /// <returns>The cur sel jewel sort identifier.</returns>
    private int GetCurSelJewelSortId()
    {
        ToggleGroup tbg_jewels = FindChild<ToggleGroup>(UIEventParam.mixture_types);
        Toggle current_tg = tbg_jewels.GetFirstSelected();
        // With no type chosen, the list defaults to 2404, the value bound to the first type
        // toggle.
        int sel_jewel_sort = current_tg == null ? 2404 : Convert.ToInt32(current_tg.GetData());
        return sel_jewel_sort;
    }

    /// <summary>
    /// 格式化宝石列表
    /// </summary>
    /// <returns>The jewels table.</returns>
    /// <param name="jewel2nums">Jewels.</param>
    private List<EquipItem> FormatJewelsTable(Dictionary<int, int> jewel2nums)
    {
        List<EquipItem> jewel_items = new List<EquipItem>();
        // Builds one entry per jewel id, with its owned count as the stack number.
        foreach (int jewel_id in jewel2nums.Keys)
        {
            EquipItem jewel = new EquipItem();
            jewel.equip_id = jewel_id;
            jewel.stack_num = jewel2nums[jewel_id];
            jewel_items.Add(jewel);
        }
        // Sorts the list by ascending jewel level.
        jewel_items.Sort(JewelListCmp);
        return jewel_items;
    }

    /// <summary>
    /// Compares by jewel level only. Equal levels give 0, and List.Sort is not stable, so jewels of
    /// the same level may come out in any order.
    /// </summary>
    private int JewelListCmp(EquipItem a, EquipItem b)
    {
        EquipBase a_eb = _equip_base_map[a.equip_id];
        EquipBase b_eb = _equip_base_map[b.equip_id];
        if (a_eb.jewel_level > b_eb.jewel_level)
        {
            return 1;
        }
        else if (a_eb.jewel_level < b_eb.jewel_level)
        {
            return -1;
        }
        return 0;
    }
}
