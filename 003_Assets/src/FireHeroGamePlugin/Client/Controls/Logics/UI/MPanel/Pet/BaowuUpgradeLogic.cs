/*
 * Tab logic for upgrading the selected pet's baowu by feeding it other equipment. It lists the
 * baowu slots of the selected pet, shows the chosen baowu's stats and experience bar, and fills up
 * to five food slots from _sel_eat_equips_info. It sums the food experience to preview the reached
 * level and the silver cost, then sends the chosen ch_equip ids in one upgrade request.
 * GetCurSelBaowuCheid must run before _cur_sel_baowu_item is read, and UpdateEatEquipItemBar sets
 * the _now_need_silver that DoUpgrade checks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using entity;

/// <summary>
/// OnShow casts the parent logic to both IPetMPanel and MPanelSelTab, so the parent is expected to
/// implement both.
/// </summary>
class BaowuUpgradeLogic : UiLogicSelTab
{
    /// <summary>
    /// Supplies the edible-equipment candidates, auto selection, the selection panel and the
    /// upgrade request.
    /// </summary>
    BaowuUpgradeControl _baowu_upgrade_ctrl;
    /// <summary>
    /// Last panel returned by ShowBaowuUpEquipSelPanel; its choices are cleared when another pet is
    /// selected.
    /// </summary>
    BaowuUpEquipSelPanel _baowu_up_equip_sel_panel = null;
    /// <summary>
    /// Source of the selected pet and its cpid for every refresh and for the upgrade request.
    /// </summary>
    IPetMPanel _pet_main_panel;
    /// <summary>
    /// Written only by GetCurSelBaowuCheid; readers call that method first and return early on 0,
    /// so the value matches the toggle that is selected now.
    /// </summary>
    PetBaowuItem _cur_sel_baowu_item = null;
    /// <summary>
    /// Runs the alpha fade of the next-level column and is stopped when the tab hides.
    /// </summary>
    Task _task = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {

    }

    /// <summary>
    /// Chosen food items in slot order: entry n is drawn in food slot n+1 by UpdateEatEquipItemBar.
    /// </summary>
    List<BaowuUpEquipItemData> _sel_eat_equips_info = null;
    /// <summary>
    /// Silver cost of the current food, set by UpdateEatEquipItemBar and zeroed by
    /// ResetEatEquipItemBar; DoUpgrade compares the role's silver against it.
    /// </summary>
    int _now_need_silver = 0;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // Only asks for the config when it has not been received; showing does not wait for the
        // reply.
        if (!PluginMM.system.model.is_recved_serv_sys_config) PluginMM.system.model.SendGetSysConfig();

        _sel_eat_equips_info.Clear();
        _pet_main_panel = GetParentLogic() as IPetMPanel;
        _now_need_silver = 0;

        // Redraws the list before any sub-tab is applied, so the toggle named by the sub-tab
        // already exists.
        UpdateUI();

        var parent_panel = GetParentLogic() as MPanelSelTab;
        // With no pending sub-tab name, the default pick made by CheckAndResetSelBaowu stays in
        // place.
        bool is_empty_sub_tab = string.IsNullOrEmpty(parent_panel.sel_sub_tab_name);
        if (is_empty_sub_tab)
        {
            return;
        }

        SelSubTab(parent_panel);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // The upgrade button first stops, through the item-get window, when no edible equipment
        // exists at all.
        if (id == Lang.LOGIC_BAOWU_UPGRADE_TAKE_ON)
        {
            if (!CheckHasEatEquip())
            {
                return;
            }

            DoUpgrade();
            return;
        }
        else if (id == Lang.BAOWU_UPGRADE_ADDONE)
        {
            // Food buttons one to five map to slot indices 1..5 used to build the slot name in
            // OnClickEatEquipItem.
            OnClickEatEquipItem(1);
        }
        else if (id == Lang.BAOWU_UPGRADE_ADDTWO)
        {
            OnClickEatEquipItem(2);
        }
        else if (id == Lang.BAOWU_UPGRADE_ADDTRE)
        {
            OnClickEatEquipItem(3);
        }
        else if (id == Lang.BAOWU_UPGRADE_ADDFOU)
        {
            OnClickEatEquipItem(4);
        }
        else if (id == Lang.BAOWU_UPGRADE_ADDFIV)
        {
            OnClickEatEquipItem(5);
        }
        else if (id == Lang.BAOWU_UPGRADE_AUTO_SEL)
        {
            if (!CheckHasEatEquip())
            {
                return;
            }
            // Counts before and after auto selection decide which feedback is shown.
            int old_sel_eat_num = _sel_eat_equips_info.Count;
            _baowu_upgrade_ctrl.OnClickAutoSelEatEquips(ref _sel_eat_equips_info);
            int new_sel_eat_num = _sel_eat_equips_info.Count;
            // Auto selection found nothing, so it shows the same item-get window as
            // CheckHasEatEquip.
            if (new_sel_eat_num == 0)
            {
                PluginMM.packageControl.ShowItemGet(89000004);
            }
            else if (old_sel_eat_num != new_sel_eat_num || new_sel_eat_num >= 5)
            {
                _sel_eat_equips_info = formatSelEatEquipsForSilver(_sel_eat_equips_info, old_sel_eat_num);
                bool has_added = _sel_eat_equips_info.Count > old_sel_eat_num || _sel_eat_equips_info.Count >= 5;
                if (!has_added)
                {
                    BaseMM.notice.ShowTip(Lang.GetString(Lang.LOGIC_BAOWU_UPGRADE_SILVER_TIP));
                }
            }
            else
            {
                // The count stayed the same below five, so only the general tip is shown.
                BaseMM.notice.ShowTip(Lang.GetString(Lang.LOGIC_BAOWU_UPGRADE_TIP));
            }
            UpdateEatEquipItemBar();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        if(id == Lang.LOGIC_PET_BAOWU_INFO)
        {
            // Change events that leave no toggle selected are ignored.
            var toggle = (_cur_sender as ToggleGroup).GetFirstSelected();
            if (toggle == null) return;
            UpdateBaowuUpgradeUI();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        _task.Stop();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSelectedCPet(ChPet cpet)
    {
        // Switching pets clears the choices held by the open selection panel before the full
        // redraw.
        if(_baowu_up_equip_sel_panel != null) _baowu_up_equip_sel_panel.ClearSelEatEquips();
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSelEquipsUpdate()
    {
        if (!Visible) return;
        // Copies the controller's selection into a separate list object, so removals made here
        // leave the controller's collection as it is.
        var tmp_eat_infos = _baowu_upgrade_ctrl.GetSelEatEquipsInfo();
        
        _sel_eat_equips_info = new List<BaowuUpEquipItemData>(tmp_eat_infos.ToArray());
        UpdateEatEquipItemBar();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnChEquipUpdate(ChEquip ch_equip)
    {
        if (!Visible) return;
        // Only changes to a baowu touch this tab.
        if(EquipUtils.IsBaowu(ch_equip.equip_id)){
            UpdateBaowuItemsUI(true);
            UpdateBaowuUpgradeUI();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnPetEqupBarUpdate(int pet_equip_bar_id, int equip_sort_id)
    {
        if (!Visible) return;

        // Bar changes rebuild the slot list and the upgrade panel.
        UpdateBaowuItemsUI(false);
        UpdateBaowuUpgradeUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnPetFightInfoUpdate()
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnBaowuUpgradeFinish(int equip_sort_id, int pet_equip_bar_id)
    {
        // Plays the finish effect and sound only; the panel is redrawn by the equipment update
        // callbacks.
        PluginMM.mainui.PlayEffect("ui_anim_15_2_end", 0);
        SoundManager.PlayUISound(50059);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnSelSubTab(string sel_sub_id)
    {
        // The bar id comes from the selected pet with slot 0; the method returns without selecting
        // when that bar has no baowu dictionary or the sub-tab id is not one of its slot keys.
        int sel_c_pid = _pet_main_panel.GetSelectedCPid();
        int bar_id = PluginMM.pet.GetBarId(sel_c_pid, 0);
        if (!PluginMM.petEquipControl.model.PetEquipDic.ContainsKey(bar_id)) return;
        Dictionary<int, entity.PetBaowuItem> currentPet = PluginMM.petEquipControl.model.PetEquipDic[bar_id];
        // sel_sub_id must be numeric: Convert.ToInt32 throws FormatException otherwise and returns
        // 0 for null.
        int sel_bar_id = Convert.ToInt32(sel_sub_id);
        if (!currentPet.ContainsKey(sel_bar_id)) return;

        // Toggle names are "toggl_baowu_" plus equip_sort_id, as set in SetBaowuItemData, so sub
        // id "3" selects toggl_baowu_3.
        FindChild<ToggleGroup>(Lang.LOGIC_PET_BAOWU_INFO).SelectItemById("toggl_baowu_" + sel_bar_id.ToString());
        UpdateBaowuUpgradeUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateUI()
    {
        if (!Visible) return;
        var curSelChPet = _pet_main_panel.GetSelectedChPet();
        // Every child is hidden first, and only the branch that applies turns parts back on.
        gameObject.SetChildsActive(false);
        // A selected pet with a positive id gets the slot list and the upgrade panel.
        var is_pet_hesti_and_fight = curSelChPet != null && curSelChPet.id > 0 ? true : false;
        if (is_pet_hesti_and_fight)
        {
            UpdateBaowuItemsUI(false);
            UpdateBaowuUpgradeUI();
            return;
        }
        // Without a usable pet, the FULLLEV child is shown only when the model has no
        // heti-and-fight pets at all; otherwise everything stays hidden.
        bool is_pet_empty = PluginMM.pet.model.GetHetiAndFightCPet().Count == 0;
        if (!is_pet_empty) return;
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_FULLLEV, false, true).SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateBaowuItemsUI(bool is_reserve_sel = false)
    {
        GameObject parent_obj = FindChild(Lang.LOGIC_PET_BAOWU_INFO);
        parent_obj.SetActive(true);
        var cur_sel_pet = _pet_main_panel.GetSelectedChPet();
        int cur_b_id = cur_sel_pet.client_in_bar_id;
        // A client_in_bar_id of -1 means the pet sits in no bar, so the list is hidden.
        var is_show_list = cur_b_id != -1;
        if (!is_show_list)
        {
            parent_obj.SetActive(false);
            return;
        }

        parent_obj.SetActive(true);
        var baowu_items = PluginMM.petEquipControl.model.FindPetEquipBarList(cur_b_id);
        UnityEngine.UI.List scroll_list 
            = parent_obj.GetComponent<UnityEngine.UI.List>();
        // Each slot object is filled by SetBaowuItemData.
        scroll_list.UpdateItems<PetBaowuItem>(baowu_items, SetBaowuItemData, 0);
        // SetBaowuItemData switches every toggle off, so a selection is restored here after the
        // rebuild.
        CheckAndResetSelBaowu();
    }
    //-------
    ///检验是否当前选宠物，没有选宝物，默认选择第一个宝物
    [MethodImpl(MethodImplOptions.NoInlining)]
    void CheckAndResetSelBaowu()
    {
        var toggle_group = FindChild<UnityEngine.UI.List>(Lang.LOGIC_PET_BAOWU_INFO);
        var old_sel_baowu = toggle_group.GetFirstSelectedData() as PetBaowuItem;
        // A selection is kept only when it holds both a non-zero equip_id and ch_equip_id.
        var has_sel_old = old_sel_baowu != null && !(old_sel_baowu.equip_id == 0 || old_sel_baowu.ch_equip_id == 0);
        if(has_sel_old) return;
        
        // Otherwise the first item, in list order, with both ids positive is selected; example:
        // slots [empty, equipped, equipped] select the second; with none qualifying, nothing is
        // selected.
        for (int i = 0; i < toggle_group.ItemCount; i++)
        {
            var new_sel_baowu = mygui_ext.GetData(toggle_group.GetItem(i)) as PetBaowuItem;
            has_sel_old = !(new_sel_baowu.equip_id <= 0 || new_sel_baowu.ch_equip_id <= 0);
            if(has_sel_old){
                toggle_group.SelectItemByData(new_sel_baowu, true, true);
                break;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetBaowuItemData(GameObject obj_baowu_item, PetBaowuItem baowu_item_data)
    {
        // Toggles start off; selection is restored afterwards by CheckAndResetSelBaowu or
        // OnSelSubTab.
        obj_baowu_item.GetComponent<Toggle>().isOn = false;
        // This data is read back by GetCurSelBaowuCheid and CheckAndResetSelBaowu.
        obj_baowu_item.SetData(baowu_item_data); // 设置toggle关联的数据
        obj_baowu_item.FindChild("Image_uping", false, true).SetActive(false);
        // OnSelSubTab finds the toggle by this name.
        obj_baowu_item.name = "toggl_baowu_" + baowu_item_data.equip_sort_id.ToString();
        var ch_equip_id = baowu_item_data.ch_equip_id;
        var have_equip_on = ch_equip_id > 0;
        if (!have_equip_on)
        {
            obj_baowu_item.SetEquipBaowuBoxUI(0, 0, false, true);
            return; // 没有宝物装备时不显示宝物数据
        }

        var equip_info = PluginMM.equipControl.model.GetEquipInfo(ch_equip_id, baowu_item_data.equip_id);
        bool add_zhongzu_attr = false;
        var cpet = _pet_main_panel.GetSelectedChPet();
        // The fate check needs a pet base, so it runs only for a pet with a positive id.
        bool no_pet = cpet == null || cpet.id <= 0;
        if (!no_pet)
        {
            var pet_base = DB.PetBaseMap[cpet.pet_id];
            add_zhongzu_attr = PetEquipUtils.hasFate(baowu_item_data.equip_id, pet_base);
        }

        var baowu_lev = 0;
        if(equip_info.pet_baowu != null){
            baowu_lev = equip_info.pet_baowu.level;
        }
        // jl_lev comes from the item stored for this equipment in the pet's bar, and is 0 when
        // none is found.
        var cur_bwitem = PluginMM.petEquipControl.model.GetBaowuItemByChEIdBarId(ch_equip_id, baowu_item_data.equip_id, cpet.client_in_bar_id);
        obj_baowu_item.SetEquipBaowuBoxUI(
            baowu_item_data.equip_id, 
            baowu_lev, 
            add_zhongzu_attr,
            true,
            cur_bwitem != null ? cur_bwitem.jl_lev : 0
        );
    }

    //--------------
    ///刷新宝物升级面板
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateBaowuUpgradeUI()
    {
        if (!Visible) return;
        // Makes sure the regular content is shown in place of the full-level content.
        HideFullLevShowContentlUI();

        GameObject obj_content = FindChild(Lang.LOGIC_BAOWU_UPGRADE_CONTENT, false, true);
        obj_content.SetActive(true);
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_FOODS_PANEL, false, true).SetActive(true);

        int cur_sel_baowu_cheid = GetCurSelBaowuCheid();
        bool has_baowu = cur_sel_baowu_cheid > 0;
        // With no baowu selected, the content is hidden and the UPGRAD child is shown.
        if (!has_baowu)
        {
            obj_content.SetActive(false);
            FindChild(Lang.LOGIC_BAOWU_UPGRADE_UPGRAD, false, true).SetActive(true);
            return;
        }

        FindChild(Lang.LOGIC_BAOWU_UPGRADE_UPGRAD, false, true).SetActive(false);
        obj_content.SetActive(true);

        // Reads _cur_sel_baowu_item, which GetCurSelBaowuCheid just refreshed.
        var baowu_ch_equip = PluginMM.equipControl.model.GetEquipInfo(_cur_sel_baowu_item.ch_equip_id, _cur_sel_baowu_item.equip_id);
        var baowu_base = DB.EquipBaseMap[baowu_ch_equip.equip_id];

        obj_content.FindChild(Lang.LOGIC_BAOWU_UPGRADE_TITLE, false, true).SetText(baowu_base.title);
        equip_ext.SetEquipTitleByQuality(obj_content.FindChild<UnityEngine.UI.Text>(Lang.LOGIC_BAOWU_UPGRADE_TITLE_QUALITY, false, true), baowu_base.quality);

        // Zero added level and exp draw the baseline: the next column previews one level in gray
        // and the bar shows only current exp.
        UpdateBaowuAttribsUI(obj_content, baowu_ch_equip, baowu_base, 0);
        UpdateExpBarUI(obj_content, baowu_ch_equip, baowu_base, 0);
        // An existing food selection is redrawn rather than wiped when the baowu panel refreshes.
        if (_sel_eat_equips_info.Count <= 0)
        {
            ResetEatEquipItemBar();
        }
        else
        {
            UpdateEatEquipItemBar();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateFullLevelUI(ChEquip baowu_ch_equip)
    {
        // Swaps the regular content for the full-level content, the reverse of
        // HideFullLevShowContentlUI.
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_FULLLEV_CONTENT, false, true).SetActive(true);
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_CONTENT, false, true).SetActive(false);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void HideFullLevShowContentlUI()
    {
        // Hides the full-level content if shown and brings back the regular content.
        var full_lev_content = FindChild(Lang.LOGIC_BAOWU_UPGRADE_FULLLEV_CONTENT, false, true);
        var visiable = full_lev_content.IsActive();
        if (visiable) full_lev_content.SetActive(false);
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_CONTENT, false, true).SetActive(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateBaowuAttribsUI(GameObject obj_content, ChEquip baowu_ch_equip, EquipBase baowu_base, int add_level)
    {
        // A missing pet_baowu counts as level 0.
        var baowu_cur_lev = baowu_ch_equip.pet_baowu != null ? baowu_ch_equip.pet_baowu.level : 0;
        // The caller's level gain is kept apart, because add_level is raised to at least 1 for the
        // preview. Example: level 4 with no food shows 5 and the 4-to-5 gains in gray; food worth
        // two levels shows 6 and fades in.
        int eat_add_level = add_level;
        if (add_level <= 0)
        {
            add_level = 1;
        }
        var cur_effect = EquipUtils.GetBaowuEffectValue(baowu_ch_equip.equip_id, baowu_cur_lev);
        var effect_change_level = GetUpLevAddEffects(baowu_ch_equip.pet_baowu, baowu_base, add_level);
        GameObject obj_bw_cur = obj_content.FindChild(Lang.LOGIC_BAOWU_UPGRADE_BEFOULEVE, false, true);
        GameObject obj_bw_next = FindChild(Lang.LOGIC_BAOWU_UPGRADE_AFTEULEVE, false, true);

        // All rows start hidden; each stat row below appears only when the current value is
        // positive.
        obj_bw_cur.SetChildsActive(false);
        obj_bw_next.SetChildsActive(false);

        // 等级
        obj_bw_cur.FindChild(Lang.LOGIC_BAOWU_UPGRADE_LEVEL, false, true).SetActive(true);
        obj_bw_cur.FindChild(Lang.LOGIC_BAOWU_UPGRADE_LEVEL_VALUE, false, true).SetText(Lang.LOGIC_SUE_CONTENT_ASTMIN + baowu_cur_lev.ToString());
        int next_lev = baowu_cur_lev + add_level;
        obj_bw_next.FindChild(Lang.LOGIC_BAOWU_UPGRADE_LEVEL, false, true).SetTextAndActive(next_lev.ToString());

        if (cur_effect.max_hp > 0)
        {
            obj_bw_cur.FindChild("Text_hp_tit", false, true).SetTextAndActiveParent(Lang.LOGIC_SUE_CONTENT_ASTMIN + cur_effect.max_hp.ToString());//HP
            // The next column shows the gain from GetUpLevAddEffects, not the total value.
            obj_bw_next.FindChild("Text_hp_value", false, true).SetTextAndActive(Lang.LOGIC_BAOWU_FULLLEV_ATTRIBE + effect_change_level.max_hp.ToString());
        }

        if (cur_effect.min_attack > 0)
        {
            obj_bw_cur.FindChild("Text_wedao_tit", false, true).SetTextAndActiveParent(Lang.LOGIC_SUE_CONTENT_ASTMIN + cur_effect.min_attack.ToString() + "~" + cur_effect.max_attack.ToString());//攻击
            obj_bw_next.FindChild(Lang.LOGIC_BAOWU_UPGRADE_NEXT_ATTACK, false, true).SetTextAndActive(Lang.LOGIC_BAOWU_FULLLEV_ATTRIBE + effect_change_level.min_attack.ToString() + "~" + effect_change_level.max_attack.ToString());
        }

        if (cur_effect.defence_phy > 0)
        {
            obj_bw_cur.FindChild("Text_molu_tit", false, true).SetTextAndActiveParent(Lang.LOGIC_SUE_CONTENT_ASTMIN + cur_effect.defence_phy.ToString());//物防
            obj_bw_next.FindChild(Lang.LOGIC_BAOWU_UPGRADE_NEXT_DEF_PHY, false, true).SetTextAndActive(Lang.LOGIC_BAOWU_FULLLEV_ATTRIBE + effect_change_level.defence_phy.ToString());
        }
        // The "mofa" row is hidden whatever the values are.
        obj_bw_cur.FindChild("Text_mofa_tit", false, true).SetActive(false);

        if (cur_effect.defence_magic > 0)
        {
            obj_bw_cur.FindChild("Text_zhouwen_tit", false, true).SetTextAndActiveParent(Lang.LOGIC_SUE_CONTENT_ASTMIN + cur_effect.defence_magic.ToString());//阵防
            obj_bw_next.FindChild(Lang.LOGIC_BAOWU_UPGRADE_NEXT_DEF_MAGIC, false, true).SetTextAndActive(Lang.LOGIC_BAOWU_FULLLEV_ATTRIBE + effect_change_level.defence_magic.ToString());
        }

        var add_effects_info = obj_content.FindChild("Text_next_explain_02", false, true);
        // At or above max_level the text shows accumulated eat_exp; otherwise it describes the
        // next level's extra effects.
        bool is_full_lev = baowu_cur_lev >= baowu_base.max_level;
        if (is_full_lev)
        {
            add_effects_info.SetText(Lang.GetString(Lang.LOGIC_BAOWU_UPGRADE_ADD_EXP_INTRO, baowu_ch_equip.pet_baowu.eat_exp));
        }
        else
        {
            add_effects_info.SetText(BaowuUtils.GetBaowuNextAddiEffectsIntroStr(baowu_base, baowu_cur_lev));
        }

        var canvas_group = GameObjectUtils.GetOrCreateComponent<CanvasGroup>(obj_bw_next);
        // A zero gain means preview only, drawn gray with no animation.
        bool has_add_level = eat_add_level != 0;
        if (!has_add_level)
        {
            obj_bw_next.SetChildsColor(ColorDefs.GRAY_1);
            return;
        }
        obj_bw_next.SetChildsStyle(TextStyleId.TXT_NUM_1);
        // Alpha is reset to 0 before the fade so repeated updates restart the animation.
        canvas_group.alpha = 0f;
        _task.Start(UTween.ChangeAlpha(canvas_group, 1f, 1f, false));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateExpBarUI(GameObject obj_content, ChEquip baowu_ch_equip, EquipBase baowu_base, int eat_add_exp)
    {
        var pet_baowu = baowu_ch_equip.pet_baowu;
        GameObject exp_bar = obj_content.FindChild(Lang.LOGIC_BAOWU_UPGRADE_EXPPROGESS, false, true);
        GameObject cur_slider_clip_obj = exp_bar.FindChild("Clipsider_exp_progress_baer", false, true);
        GameObject next_slider_clip_obj = exp_bar.FindChild(Lang.LOGIC_BAOWU_UPGRADE_EXP_NEXT_BAR, false, true);
        // Percentages use integer math. Example: need 200, eat_exp 50, food 100 gives 25 and 75,
        // so bars 0.25 and 0.75 and text "75%"; food that covers more than one level can push the
        // next value past 100.
        var need_total_exp = EquipUtils.GetBaowuUpgradeNeedExp(baowu_base, pet_baowu.level);
        int cur_percent = (pet_baowu.eat_exp) * 100 / need_total_exp;
        int next_add_percent = (pet_baowu.eat_exp + eat_add_exp) * 100 / need_total_exp;

        cur_slider_clip_obj.GetComponent<ClipSlider>().Value = cur_percent / 100f;
        next_slider_clip_obj.GetComponent<ClipSlider>().Value = next_add_percent / 100f;
        exp_bar.FindChild("Text_exp_value", false, true).SetText(next_add_percent.ToString() + "%");
    }

    //--------------------
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateEatEquipItemBar()
    {
        if (!Visible) return;

        // Slots are cleared first so removed entries leave empty slots behind.
        ResetEatEquipItemBar();
        GameObject parent_items = FindChild(Lang.LOGIC_BAOWU_UPGRADE_FOODS);
        int total_eat_exp = 0;
        BaowuUpEquipItemData eqip_equip_data;
        GameObject obj_equip_item;

        for (int sel_eat_num = 0; sel_eat_num < _sel_eat_equips_info.Count; sel_eat_num++)
        {
            eqip_equip_data = _sel_eat_equips_info[sel_eat_num];
            // Food slot names are numbered from 1, so list entry n goes to slot n+1.
            obj_equip_item = parent_items.FindChild(Lang.LOGIC_BAOWU_UPGRADE_FOOD_ITEM + (sel_eat_num + 1).ToString(), false, true);
            obj_equip_item.SetEquipBoxNoTips(eqip_equip_data.equip_id, eqip_equip_data.equip_num, 0, 2, true);
            obj_equip_item.SetData(eqip_equip_data);
            total_eat_exp += eqip_equip_data.add_exp;
        }

        var cpet = _pet_main_panel.GetSelectedChPet();
        bool have_cur_baowu = cpet != null && cpet.id > 0;
        // Previews need a pet in a bar and a selected baowu; otherwise only the slots are redrawn.
        if (!have_cur_baowu) return;
        have_cur_baowu = PluginMM.pet.GetBarId(cpet.id, 0) != -1;
        if (!have_cur_baowu) return;

        if (GetCurSelBaowuCheid() <= 0) return;
        entity.ChEquip baowu_ch_equip = PluginMM.equipControl.model.GetEquipInfo(_cur_sel_baowu_item.ch_equip_id, _cur_sel_baowu_item.equip_id);
        entity.EquipBase baowu_base = DB.EquipBaseMap[baowu_ch_equip.equip_id];
        // Level reached if all food exp is applied; the difference from the current level drives
        // the attribute preview.
        int level = CalcUpgrade(baowu_ch_equip.pet_baowu, baowu_base, total_eat_exp);
        GameObject obj_baowu_content = FindChild(Lang.LOGIC_BAOWU_UPGRADE_CONTENT, false, true);
        UpdateExpBarUI(obj_baowu_content, baowu_ch_equip, baowu_base, total_eat_exp);
        int add_level = level - baowu_ch_equip.pet_baowu.level;
        if (add_level >= 0)
        {
            UpdateBaowuAttribsUI(obj_baowu_content, baowu_ch_equip, baowu_base, add_level);
        }

        int old_silver = PluginMM.role.model.role.silver;
        // Cost is total exp divided by the exp-per-silver ratio with Math.Round, which rounds
        // halves to even: 250 exp at ratio 10 costs 25, 125 exp costs 12.
        // formatSelEatEquipsForSilver instead rounds each item up.
        _now_need_silver = (int)Math.Round(total_eat_exp * 1f / PluginMM.petEquipControl.model.x_bw_exp_2_1silver);

        // The owned silver is colored red when it is below the cost.
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_NEEDSIVER, false, true).SetText(Lang.GetString(Lang.LOGIC_BAOWU_UPGRADE_NEEDSIVER_INTRO, _now_need_silver, (old_silver < _now_need_silver) ? HtmlUtils.SetColor(old_silver.ToString(), TextStyleId.TXT_RED) : old_silver.ToString()));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ResetEatEquipItemBar()
    {
        // Button animations are enabled only when any edible equipment exists.
        Hashtable tmp_ch_equip_ids = _baowu_upgrade_ctrl.GetEnEatEquips(true);
        GameObject eqip_item_obj;
        // The bar always has five slots, named by Lang.LOGIC_BAOWU_UPGRADE_ADD plus 1..5.
        for (int idx = 1; idx <= 5; idx++)
        {
            eqip_item_obj = FindChild(Lang.LOGIC_BAOWU_UPGRADE_ADD + idx.ToString());
            ResetEatEquipItem(eqip_item_obj);
            eqip_item_obj.FindChild<AlphaChangeAnim>("Button_taken_one", false, true).enabled = (tmp_ch_equip_ids.Count > 0);
        }
        _now_need_silver = 0;
        FindChild(Lang.LOGIC_BAOWU_UPGRADE_NEEDSIVER, false, true).SetText(Lang.GetString(Lang.LOGIC_BAOWU_UPGRADE_NEEDSIVER_INTRO, 0, PluginMM.role.model.role.silver));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ResetEatEquipItem(GameObject obj_equip_item)
    {
        obj_equip_item.SetEquipBaowuBoxUI(0, 0, false, true);
        obj_equip_item.FindChild("Button_taken_one", false, true).SetActive(true);
        // Null data lets OnClickEatEquipItem treat the slot as empty.
        obj_equip_item.SetData(null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    Effects GetUpLevAddEffects(PetBaowu pet_baowu, EquipBase baowu_base, int add_level)
    {
        Effects add_effect = new Effects();
        // Gains are differences of the effect tables at two levels. Example: hp 100 at level 3 and
        // 160 at level 5, with add_level 2, gives 60; a null pet_baowu counts as level 0.
        int cur_lev = pet_baowu != null ? pet_baowu.level : 0;
        int next_lev = cur_lev + add_level;
        
        var cur_add_effect = EquipUtils.GetBaowuEffectValue(baowu_base.id, next_lev);
        var old_add_effect = EquipUtils.GetBaowuEffectValue(baowu_base.id, cur_lev);

        add_effect.max_hp      = cur_add_effect.max_hp      - old_add_effect.max_hp;
        add_effect.max_attack  = cur_add_effect.max_attack  - old_add_effect.max_attack;
        add_effect.min_attack  = cur_add_effect.min_attack  - old_add_effect.min_attack;
        add_effect.defence_phy = cur_add_effect.defence_phy - old_add_effect.defence_phy;
        add_effect.defence_magic = cur_add_effect.defence_magic - old_add_effect.defence_magic;
        return add_effect;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    int CalcUpgrade(PetBaowu pet_baowu, EquipBase baowu_base, int add_exp)
    {
        int comput_eat_exp, level, next_lev;
        level = pet_baowu.level;
        // The pool is the exp already eaten plus the food exp.
        comput_eat_exp = pet_baowu.eat_exp + add_exp;
        int need_cost = pet_baowu.need_exp;
        // 宝物升级
        while (add_exp > 0 && comput_eat_exp > 0)
        {
            need_cost = EquipUtils.GetBaowuUpgradeNeedExp(baowu_base, level);
            // This cost value marks max level and ends the loop.
            if (need_cost == 1999999999)
            {
                break; // 已满级
            }
            bool is_eat_exp_enough = need_cost <= comput_eat_exp;
            if (!is_eat_exp_enough)
            {
                comput_eat_exp = 0;
                break;
            }
            level += 1;
            comput_eat_exp -= need_cost;
        }

        next_lev = level;
        return next_lev;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void DoUpgrade()
    {
        var tmp_eat_infos = _sel_eat_equips_info;
        // With no food it shows a tip and the item-get window and sends nothing.
        if (tmp_eat_infos.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString(Lang.LOGIC_BAOWU_UPGRADE_NO_FOOD_TIP));
            PluginMM.packageControl.ShowItemGet(89000004);
            return;
        }

        // Uses the cost last computed by UpdateEatEquipItemBar; a shortfall opens a different
        // item-get window.
        bool can_upgrade = PluginMM.role.model.role.silver >= _now_need_silver;
        if (!can_upgrade)
        {
            PluginMM.packageControl.ShowItemGet(89000002);
            return;
        }

        List<int> items_id = new List<int>();
        for (int sel_eat_num = 0; sel_eat_num < tmp_eat_infos.Count; sel_eat_num++)
        {
            BaowuUpEquipItemData baowu_up_data = tmp_eat_infos[sel_eat_num];
            items_id.Add(baowu_up_data.ch_equip_id);
        }

        // The request needs a selected baowu, whose equip_sort_id identifies the slot.
        if (GetCurSelBaowuCheid() <= 0) return;
        entity.EquipBase baowu_base = DB.EquipBaseMap[_cur_sel_baowu_item.equip_id];
        var selected_cpid = _pet_main_panel.GetSelectedCPid();

        _baowu_upgrade_ctrl.model.SendBaowuUpgrade(selected_cpid, baowu_base.equip_sort_id, items_id); // 一次消息吞入多个宝物
        // The local selection is cleared right after sending, without waiting for a reply.
        _sel_eat_equips_info.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnClickEatEquipItem(int item_id)
    {
        bool has_eat_equip = CheckHasEatEquip();
        if (!has_eat_equip) return;

        GameObject obj_equip_item = FindChild(Lang.LOGIC_BAOWU_UPGRADE_ADD + item_id);
        // An inactive icon marks an empty slot, which opens the selection panel seeded with the
        // current list.
        var is_no_equip = !obj_equip_item.FindChild(Lang.LOGIC_BAOWU_UPGRADE_EQUIP_ICON, false, true).IsActive();
        if (is_no_equip)
        {
            _baowu_up_equip_sel_panel = _baowu_upgrade_ctrl.ShowBaowuUpEquipSelPanel(_sel_eat_equips_info);
            return;
        }

        // A filled slot is removed from the list on click, and the bar is redrawn.
        BaowuUpEquipItemData equip_item_data = obj_equip_item.GetData() as BaowuUpEquipItemData;
        if (equip_item_data != null)
        {
            _sel_eat_equips_info.Remove(equip_item_data);
        }
        UpdateEatEquipItemBar();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    int GetCurSelBaowuCheid()
    {
        // 当前选择了宝物
        UnityEngine.UI.ToggleGroup baowu_toggle_group = FindChild<UnityEngine.UI.ToggleGroup>(Lang.LOGIC_PET_BAOWU_INFO, false, true);
        UnityEngine.UI.Toggle sel_toggle = baowu_toggle_group.GetFirstSelected();
        int cur_sel_baowu_cheid = 0;
        // With no toggle selected the cached item keeps its old value and 0 is returned; callers
        // must check for a positive id before reading the field.
        if (sel_toggle != null)
        {
            _cur_sel_baowu_item = mygui_ext.GetData(sel_toggle) as PetBaowuItem;
            cur_sel_baowu_cheid = _cur_sel_baowu_item.ch_equip_id;
        }
        return cur_sel_baowu_cheid; // 如果没有选择宝物返回0
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    bool CheckHasEatEquip()
    {
        // No edible equipment opens the item-get window and returns false.
        var is_not_append_eated_data = _baowu_upgrade_ctrl.GetEnEatEquips(false).Count == 0;
        if (is_not_append_eated_data)
        {
            PluginMM.packageControl.ShowItemGet(89000004);
            return false; 
        }
        
        return true;
    }

    // 根据主公银币筛选可吞噬的宝物
    [MethodImpl(MethodImplOptions.NoInlining)]
    List<BaowuUpEquipItemData> formatSelEatEquipsForSilver(List<BaowuUpEquipItemData> sel_eat_equips_info, int old_sel_eat_num)
    {
        int tol_silver = PluginMM.role.model.role.silver;
        int new_tol_silver = tol_silver;
        int ration = PluginMM.petEquipControl.model.x_bw_exp_2_1silver;
        List<BaowuUpEquipItemData> new_sel_eat_equips_info = new List<BaowuUpEquipItemData>();
        // The first old_sel_eat_num entries are kept as they are, and the silver for their summed
        // exp, rounded up, is subtracted.
        if(old_sel_eat_num > 0){
            new_sel_eat_equips_info.AddRange(sel_eat_equips_info.GetRange(0, old_sel_eat_num));
            
            int up_exp = 0;
            foreach(var equip in new_sel_eat_equips_info){
                up_exp += equip.add_exp;
            }
            new_tol_silver -= (int)Mathf.Ceil(up_exp * 1f / ration);
        }
        
        // Silver already overspent keeps only the earlier entries.
        if(new_tol_silver < 0) return new_sel_eat_equips_info;
        // Later candidates are added in order when their rounded-up cost fits; one that does not
        // fit is skipped, but scanning goes on. Example: silver 30, ratio 10, kept 150 exp leaves
        // 15; 100 exp costs 10 and is added, leaving 5; 80 exp is skipped; 40 exp is added,
        // leaving 1.
        for(int sel_idx = old_sel_eat_num; sel_idx < sel_eat_equips_info.Count;sel_idx++ )
        {
            var new_equip_data = sel_eat_equips_info[sel_idx];
            var cost_slilver = (int)Mathf.Ceil(new_equip_data.add_exp * 1f / ration);
            if(new_tol_silver >= cost_slilver){
                new_sel_eat_equips_info.Add(new_equip_data);
                new_tol_silver -= cost_slilver;
            }
        }
        return new_sel_eat_equips_info;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnConfirmBaowuRob() {
        // Opens the main panel at the named tab with an empty sub id.
        PluginMM.wanfa.ShowMainPanel(Lang.SY_JCJT_MY_TAB_BTNTAB, "");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsEmptyCailiaoBox()
    {
        // True when no food is selected.
        return _sel_eat_equips_info.Count == 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool findAndSelHasBWCPet()
    {
        var model = PluginMM.petEquipControl;
        var PetEquipDic = model.model.PetEquipDic;
        var pps = PetEquipDic.Keys;
        // Walks bars and slots in dictionary enumeration order and stops at the first equipped
        // slot whose bar maps to a cpid above 0.
        foreach(var bar_id in pps){
            var baowu_dic = PetEquipDic[bar_id];
            foreach(var sel_bar_id in baowu_dic.Keys){
                var cur_bwitem = baowu_dic[sel_bar_id];
                var has_baowu = cur_bwitem.ch_equip_id > 0;
                if(has_baowu){
                    var cpid = PluginMM.pet.GetCPidByBarId(bar_id);
                    var has_pet = cpid > 0;
                    if(has_pet){
                        var ppp = model.GetMainPanel();
                        // A hidden main panel returns false without selecting anything.
                        if (!ppp.Visible) return false;
                        // The slot key becomes the sub id that OnSelSubTab converts back to an
                        // int.
                        ppp.SelectTab(Lang.LOGIC_PET_SUBMAIN_PANEL, sel_bar_id.ToString(), cpid);
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
