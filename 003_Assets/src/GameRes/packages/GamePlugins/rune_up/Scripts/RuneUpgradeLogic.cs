/*
 * Runs the tab that levels up a rune worn in one of six slots (ids 1070 to 1075) of the selected
 * pet by feeding it up to five chosen equipment items. Showing the tab, picking another pet or a
 * finished upgrade all go through UpdateUI. UpdateUI sets the layout, redraws the slot toggles and
 * then calls UpdateEatEquipItemBar. That method draws the chosen items, sums their exp, predicts
 * the reached level with CalcUpgrade, draws the exp bar, prices the batch at 600 silver per base
 * exp and passes the predicted level to UpdateEffectsUI for the stat preview. The methods share
 * _sel_eat_equips_info, _now_need_silver and _cur_sel_rune_item, and the last is only valid after
 * GetCurSelRuneCheid has read it from the selected slot toggle.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The parent logic is cast both to IPetMPanel and to MPanelSelTab in OnShow, so it is expected to
/// implement both.
/// </summary>
class RuneUpgradeLogic : UiLogicSelTab
{
    /// <summary>
    /// Gives ownership checks, auto-selection, the selection panel and the model that sends the
    /// upgrade request.
    /// </summary>
    private RuneControl _rune_ctrl;
    private IPetMPanel _pet_main_panel;
    /// <summary>
    /// Kept from the last ShowRuneUpSelPanel call so that picking another pet can clear that
    /// panel's choices.
    /// </summary>
    private RuneUpSelPanel _rune_up_sel_panel;
    /// <summary>
    /// Set only by GetCurSelRuneCheid from the data stored on the selected slot toggle; it keeps
    /// its previous value when no toggle is selected.
    /// </summary>
    private entity.RuneItem _cur_sel_rune_item;
    /// <summary>
    /// Order matters: entry i is drawn in item box i+1, and formatSelEatEquipsForSilver treats the
    /// first old-count entries as already kept.
    /// </summary>
    private List<BaowuUpEquipItemData> _sel_eat_equips_info = new List<BaowuUpEquipItemData>();
    /// <summary>
    /// Silver cost of the current selection, recomputed by UpdateEatEquipItemBar, zeroed by
    /// ResetEatEquipItemBar and compared with the role's silver in DoUpgrade.
    /// </summary>
    private long _now_need_silver;

    protected override void OnInit()
    {
        return;
    }

    protected override void OnShow()
    {
        // Requests the system config from the server when it has not been received yet; the rest
        // of OnShow does not wait for the reply.
        if (PluginMM.system.model.is_recved_serv_sys_config == false)
        {
            PluginMM.system.model.SendGetSysConfig();
        }
        // Every show starts with an empty selection and zero cost.
        _sel_eat_equips_info.Clear();
        _pet_main_panel = this.GetParentLogic() as IPetMPanel;
        _now_need_silver = 0;
        // Passing true makes CheckAndResetSelBaowu move the selection to the first filled slot,
        // whatever was selected before.
        this.UpdateUI(true);
        MPanelSelTab parent_logic = this.GetParentLogic() as MPanelSelTab;
        // SelSubTab is called only when the parent carries a sub tab name; otherwise the slot
        // chosen above stays selected.
        if (string.IsNullOrEmpty(parent_logic.sel_sub_tab_name))
        {
            return;
        }
        this.SelSubTab(parent_logic);
    }

    protected override void OnHide()
    {
        return;
    }

    protected override void OnClick(string id)
    {
        // IndexOf returning 0 is a prefix match, so a click on any locked slot box shows the
        // locked tip and goes no further.
        if (id.IndexOf(PanelPetMain.BaowuUpgradeLogic_BAOWU_LOCKED_INTRO_PRE) == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString(PanelMsg.BAOWU_UP_LOCKED_TIP_MSG), false, false);
            return;
        }

        bool has_own_eat_rune;
        switch (id)
        {
            // The five item box ids map to box numbers 1 to 5, which OnClickEatEquipItem uses to
            // find the box.
            case PanelPetMain.EAT_EQUIP_SELECT_ITEM1_PRE:
                this.OnClickEatEquipItem(1);
                break;
            case PanelPetMain.EAT_EQUIP_SELECT_ITEM2_PRE:
                this.OnClickEatEquipItem(2);
                break;
            case PanelPetMain.EAT_EQUIP_SELECT_ITEM3_PRE:
                this.OnClickEatEquipItem(3);
                break;
            case PanelPetMain.EAT_EQUIP_SELECT_ITEM4_PRE:
                this.OnClickEatEquipItem(4);
                break;
            case PanelPetMain.EAT_EQUIP_SELECT_ITEM5_PRE:
                this.OnClickEatEquipItem(5);
                break;
            // CheckHasEatEquip shows an item-get popup and returns false when the player owns
            // nothing to feed, so the upgrade is not attempted.
            case PanelPetMain.BTN_RUNE_UPGRADE_NAME:
                has_own_eat_rune = this.CheckHasEatEquip();
                if (has_own_eat_rune == false)
                {
                    return;
                }
                this.DoUpgrade();
                break;
            case PanelPetMain.BTN_SEL_COUNT_ADD1_NAME:
                has_own_eat_rune = this.CheckHasEatEquip();
                if (has_own_eat_rune == false)
                {
                    return;
                }
                // The counts before and after auto-selection decide which of the three outcomes
                // below applies.
                int old_sel_eat_num = _sel_eat_equips_info.Count;
                this._rune_ctrl.OnClickAutoSelEatEquips(ref _sel_eat_equips_info);
                int new_sel_eat_num = _sel_eat_equips_info.Count;
                // An empty list after auto-selection means there was nothing to pick, so the
                // item-get popup is shown instead.
                if (new_sel_eat_num == 0)
                {
                    PluginMM.packageControl.ShowItemGet(89000040);
                }
                else if (old_sel_eat_num == new_sel_eat_num && new_sel_eat_num < 5)
                {
                    // An unchanged count below five means auto-selection found no further items to
                    // add.
                    BaseMM.notice.ShowTip(Lang.GetString(PanelMsg.BAOWU_UP_NO_MORE_EQUIP_TIP), false, false);
                }
                else
                {
                    // Keeps every earlier entry and drops the newly added ones that the player's
                    // silver cannot pay for.
                    _sel_eat_equips_info = this.formatSelEatEquipsForSilver(_sel_eat_equips_info, old_sel_eat_num);
                    // True when at least one new item survived the silver check, or when all five
                    // boxes are filled. Example: two kept items, three added, none affordable
                    // leaves a count of 2, so the silver tip is shown.
                    bool has_new_sel = _sel_eat_equips_info.Count > old_sel_eat_num || _sel_eat_equips_info.Count >= 5;
                    if (has_new_sel == false)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString(PanelMsg.BAOWU_UP_CHANGE_SILVER_TIP), false, false);
                    }
                }
                // Redraws the boxes, cost and preview from the changed list.
                this.UpdateEatEquipItemBar(_pet_main_panel.GetSelectedChPet());
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reacts only to the slot toggle group; other groups and null ids are ignored.
    /// </summary>
    protected override void OnChange(string id)
    {
        string toggle_id = id;
        if (toggle_id == null)
        {
            return;
        }
        if (toggle_id != FD.TABGRP_PUSH_RUNE_UP_SUB1_ID)
        {
            return;
        }
        // _cur_sender is the control that raised the change; a change that leaves no toggle on is
        // ignored so the bar is not redrawn for an empty selection.
        ToggleGroup toggle_group = this._cur_sender as ToggleGroup;
        Toggle toggle = toggle_group.GetFirstSelected();
        bool no_sel_baowu = toggle == null;
        if (no_sel_baowu)
        {
            return;
        }
        entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        UpdateEatEquipItemBar(ch_pet);
    }

    //----------------------panel function logic-----------------------
    public void OnSelectedCPet(entity.ChPet ch_pet)
    {
        // Clears the choices held by the selection panel before redrawing for the new pet.
        if (this._rune_up_sel_panel != null)
        {
            this._rune_up_sel_panel.ClearSelEatEquips();
        }
        this.UpdateUI();
    }

    /// <summary>
    /// sel_sub_id is a slot id as text. Example: "1072" gives 1072 - 1070 + 1 = 3, so toggle
    /// BAOWU_ITEM_PRE + "3" is selected. Text that is not a number makes Convert.ToInt32 throw.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        Dictionary<int, entity.RuneItem> rune_items = PluginMM.rune.model.rune_item_bars_dic[ch_pet.client_in_bar_id];
        int sel_sub_id_value = Convert.ToInt32(sel_sub_id);
        this.FindChild<ToggleGroup>(PanelPetMain.BaowuUpgradeLogic_BAOWU_TG, false, true).SelectItemById(PanelPetMain.BAOWU_ITEM_PRE + ((sel_sub_id_value - 1070) + 1).ToString());
        this.UpdateEatEquipItemBar(ch_pet);
    }

    /// <summary>
    /// Called when the selection panel's choices change; while the tab is hidden nothing is copied.
    /// </summary>
    private void OnSelEquipsUpdate()
    {
        bool is_visiable = this.Visible;
        if (is_visiable == false)
        {
            return;
        }
        List <BaowuUpEquipItemData> selected_rune_up_info = this._rune_ctrl.GetSelEatEquipsInfo();
        // Copies the control's list into a new list, so later removals here leave the control's
        // list unchanged; the items themselves are shared.
        _sel_eat_equips_info = new List<BaowuUpEquipItemData>(selected_rune_up_info.ToArray());
        entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        int now_use_need_money = this.UpdateEatEquipItemBar(ch_pet);
    }
    
    /// <summary>
    /// Handles a finished upgrade. It plays the power-up effect on the right panel, shows a tip
    /// when a positive bonus of a named type was gained, and then redraws everything.
    /// </summary>
    private void RuneUpgradeOKEvent(string get_effect_type, float get_effect_value)
    {
        this.PlayEffect(FD.UIFX_POWER_UP_EFFECT_PATH_PRE, this.FindChild(FD.PANEL_NAME_CPET_MAIN_RIGHT, false, true), Vector2.zero, 5f, -5);
        if (string.IsNullOrEmpty(get_effect_type) == false && get_effect_value > 0.0f)
        {
            // Builds an Effects object holding only the gained stat, so the first formatted line
            // describes just that bonus.
            entity.Effects gotted_effect = new entity.Effects();
            EntityUtils.EntityObjSum(ref gotted_effect, get_effect_type, get_effect_value);
            List<string> get_info = EquipUtils.FormatEffectStr(gotted_effect, ShellConfig.sEffectFormat, false, false, true);
            string tip_str = Lang.GetString(PanelMsg.BAOWU_UP_GET_4_TIP_MSG, get_info[0]);
            BaseMM.notice.ShowTip(tip_str, false, false);
        }
        UpdateUI();
    }
     
    //------------------------------ui logic--------------------------------
    private void UpdateUI()
    {
        UpdateUI(false);
    }

    /// <summary>
    /// is_onshow is passed on to CheckAndResetSelBaowu to force the slot selection to be reset.
    /// </summary>
    private void UpdateUI(bool is_onshow)
    {
        bool is_visiable = this.Visible;
        if (is_visiable == false)
        {
            return;
        }
        entity.ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        // A missing pet or an id of zero or less leaves the panel as it is.
        if (ch_pet == null || ch_pet.id <= 0)
        {
            return;
        }
        // A bar id of -1 means the pet has no rune bar; this is logged and the panel is left as it
        // is.
        bool is_have_rune_bar = PluginMM.pet.GetBarId(ch_pet.id, 0ul) != -1;
        if (is_have_rune_bar == false)
        {
            Log.LogError("BaowuUpgradeLogic.UpdateUI: is_have_rune_bar == false", new object[0]);
            return;
        }
        GameObject no_rune_intro = this.FindChild(FD.BAOWU_NO_EQUIP_INTRO_BOX, false, true); 
        GameObject rune_box = this.FindChild(FD.PANEL_NAME_CPET_MAIN_RIGHT, false, true);
        GameObject effect_info_box = this.FindChild(FD.EFFECTS_INFO_BOX, false, true);
        GameObject rune_panel_box = this.FindChild(PanelPetMain.Panel_RUNE, false, true);
        // The rune panel box is hidden on every update, in both layouts below.
        mygui_ext.SetActiveIfNeed(rune_panel_box, false);

        //update ui layout by dressed runes.
        bool is_dressed_rune = _rune_ctrl.IsDressedRune(ch_pet.client_in_bar_id);
        // With no rune worn only the intro box is shown and the slots and exp bar are not drawn.
        if (is_dressed_rune == false)
        {
            mygui_ext.SetActiveIfNeed(no_rune_intro, true);
            mygui_ext.SetActiveIfNeed(rune_box, false);
            mygui_ext.SetActiveIfNeed(effect_info_box, false);
            return;
        }

        mygui_ext.SetActiveIfNeed(no_rune_intro, false);
        mygui_ext.SetActiveIfNeed(rune_box, true);
        mygui_ext.SetActiveIfNeed(effect_info_box, true);
        // Slots are drawn first because they may change the selected toggle, which
        // UpdateEatEquipItemBar then reads through GetCurSelRuneCheid.
        UpdateRuneItemBarUI(ch_pet, is_onshow);
        UpdateEatEquipItemBar(ch_pet);
    }

    /// <summary>
    /// Redraws the six slot toggles from the pet's rune items, then makes sure a usable slot is
    /// selected.
    /// </summary>
    private void UpdateRuneItemBarUI(entity.ChPet ch_pet, bool is_onshow)
    {
        bool is_visiable = this.Visible;
        if (is_visiable == false)
        {
            return;
        }
        GameObject rune_tg_box = this.FindChild(PanelPetMain.BaowuUpgradeLogic_BAOWU_TG, false, true);
        GameObject equip_item_bar = mygui_ext.FindChild(rune_tg_box, PanelPetMain.BaowuUpgradeLogic_BAOWU_ITEM_PRE, false, true);
        Dictionary<int, entity.RuneItem> rune_items = PluginMM.other_role.model.GetRuneItems(0, ch_pet.client_in_bar_id);
        // Slot ids 1070 to 1075 map to box suffixes 1 to 6 through id - 1070 + 1.
        for (int rune_gem_id = 1070; rune_gem_id <= 1075; rune_gem_id++)
        {
            // The dictionary indexer throws if any of the six slot ids is missing.
            entity.RuneItem rune_item = rune_items[ rune_gem_id ];
            GameObject is_locked_box = mygui_ext.FindChild(rune_tg_box, PanelPetMain.BaowuUpgradeLogic_BAOWU_LOCKED_INTRO_PRE + (rune_gem_id - 1070 + 1), false, true);
            GameObject has_item_box = mygui_ext.FindChild(rune_tg_box, PanelPetMain.BAOWU_ITEM_PRE + (rune_gem_id - 1070 + 1), false, true);

            //UpdateItemBar box status.
            if (rune_item.ch_equip_id <= 0)
            {
                // An empty slot's toggle is switched off so that it cannot stay selected while
                // hidden.
                has_item_box.GetComponent<Toggle>().isOn = false;
            }
            // A positive ch_equip_id shows the filled box and exactly zero shows the lock box; a
            // negative id shows neither.
            has_item_box.SetActive((rune_item.ch_equip_id > 0));
            is_locked_box.SetActive(rune_item.ch_equip_id == 0);
            // The RuneItem stored here is read back by GetCurSelRuneCheid, CheckAndResetSelBaowu
            // and the lock-click handling.
            mygui_ext.SetData(has_item_box, rune_item);
            mygui_ext.SetData(is_locked_box, rune_item);

            //UpdateItemBar badges.
            GameObject up_level_box = mygui_ext.FindChild(equip_item_bar, PanelPetMain.BAOWU_UP_LEVEL_PRE + (rune_gem_id - 1070 + 1), false, true);
            if (rune_item.ch_equip_id <= 0)
            {
                up_level_box.SetActive(false);
                continue;
            }
            entity.ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(rune_item.ch_equip_id, rune_item.equip_id, 0ul);
            entity.EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
            // The quality is rounded up to an even number for the sprite name: quality 3 gives
            // Floor(2.0) * 2 = 4, and quality 4 gives Floor(2.5) * 2 = 4.
            mygui_ext.SetSprite(has_item_box, FD.UIPIC_RUNE_PRE + entity.RuneConfig.rune_suit_2_pic_id[equip_base.suit_id] + FD.UIPIC_RUNE_POST + (Math.Floor(equip_base.quality * 0.5f + 0.5f) * 2));
            // The level badge is shown only for a rune with data and a level above zero.
            if (ch_equip.rune == null || ch_equip.rune.level <= 0)
            {
                up_level_box.SetActive(false);
            }
            else
            {
                mygui_ext.SetTextAndActive(up_level_box, ch_equip.rune.level + FD.RUNE_LEVEL_STR);
            }
        }
        this.CheckAndResetSelBaowu(rune_items, is_onshow);
    }
    
    private void CheckAndResetSelBaowu(Dictionary<int, entity.RuneItem> rune_items, bool is_onshow)
    {
        ToggleGroup tg = this.FindChild<ToggleGroup>(PanelPetMain.BaowuUpgradeLogic_BAOWU_TG, false, true);
        Toggle cur_toggle = tg.GetFirstSelected();
        entity.RuneItem sel_rune_item = cur_toggle != null ? mygui_ext.GetData(cur_toggle) as entity.RuneItem : null;
        // The selection is kept unless the tab is just shown, nothing is selected, or the selected
        // slot's data has a zero ch_equip_id or equip_id.
        bool need_update_sel_baowu = is_onshow || sel_rune_item == null || sel_rune_item.ch_equip_id == 0 || sel_rune_item.equip_id == 0;
        if (need_update_sel_baowu == false)
        {
            return;
        }
        // Picks the first slot in id order whose ids are both positive; if no slot qualifies the
        // selection stays unchanged.
        for (int rune_gem_id = 1070; rune_gem_id <= 1075; rune_gem_id++)
        {
            entity.RuneItem rune_item = rune_items[rune_gem_id];
            need_update_sel_baowu = rune_item.ch_equip_id > 0 && rune_item.equip_id > 0;
            if (need_update_sel_baowu)
            {
                tg.SelectItemById(PanelPetMain.BAOWU_ITEM_PRE + (rune_gem_id - 1070 + 1));
                break;
            }
        }
    }
    
    /// <summary>
    /// new_level is the level predicted from the chosen items; 0, or a value equal to the current
    /// level, means the preview shows one level up.
    /// </summary>
    private void UpdateEffectsUI(entity.ChPet ch_pet, int new_level = 0)
    {
        bool is_visiable = this.Visible;
        if (is_visiable == false)
        {
            return;
        }
        GameObject effects_info_box = this.FindChild(FD.PANEL_NAME_CPET_MAIN_RIGHT, false, true);
        GameObject item_base_desc = mygui_ext.FindChild(effects_info_box, FD.ITEM_NAME_EF_BASE, false, true);
        GameObject desc_add = mygui_ext.FindChild(effects_info_box, FD.ITEM_NAME_UPGRADE_EF_INC_DESC, false, true);
        GameObject item_level_desc = mygui_ext.FindChild(effects_info_box, FD.PANEL_NAME_CPET_ATTR_THIS_LEVEL, false, true);

        // Called for its side effect of refreshing _cur_sel_rune_item; the returned id is not
        // needed here.
        this.GetCurSelRuneCheid();
        entity.ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(_cur_sel_rune_item.ch_equip_id, _cur_sel_rune_item.equip_id, 0ul);
        entity.EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
        entity.RuneEffect rune = ch_equip.rune;
        int rune_level;
        if (rune != null)
        {
            rune_level = rune.level;            
        }
        else
        {
            rune_level = 0;
        }
        // True only when the chosen items actually raise the level; this drives the green colour
        // and fade-in at the end.
        bool is_level_up = new_level > rune_level;
        // The rune is at maximum when no upgrade row exists for the next level at this quality.
        bool is_full_max = RuneUtils.GetRuneUpgradeBase(rune_level + 1, equip_base.quality) == null;
        // Example: at level 3 a prediction of 3 is replaced by 4 for a plain preview, while a
        // prediction of 5 is kept and shown as a real gain.
        bool keep_new_level = new_level != 0 && new_level != rune_level;
        if (keep_new_level == false)
        {
            new_level = rune_level + 1;
        }
        string before_lvl = rune_level + FD.RUNE_LEVEL_STR;
        string after_lvl;
        if (is_full_max)
        {
            // At maximum the target level text is empty and the target title is hidden.
            after_lvl = string.Empty;
        }
        else
        {
            after_lvl = new_level + FD.RUNE_LEVEL_STR;
        }

        //Update Baowu Intro UI
        GameObject after_info = mygui_ext.FindChild(effects_info_box, FD.PANEL_NAME_CPET_ATTR_THIS_TITLE, false, false);
        if (after_info != null)
        {
            mygui_ext.SetActiveIfNeed(after_info, !is_full_max);
        }
        mygui_ext.SetText(mygui_ext.FindChild(effects_info_box, FD.BAOWU_INTRO_NAME, false, true), equip_base.title);

        //Update Attr Description UI
        Hashtable rune_base_effect_add = EquipUtils.GetStrongValueByEquipLevel(equip_base.id, rune_level, 0, false);
        entity.Effects eqtf_effects = new entity.Effects();
        ConvertUtils.SetProperty(eqtf_effects, rune_base_effect_add);
        EntityUtils.EntityObjSum(ref eqtf_effects, equip_base.base_effect_values);
        List<string> desc_formated = EquipUtils.FormatEffectStr(eqtf_effects, ShellConfig.sEffectFormat, false, false, true);
        string desc_str_1 = desc_formated[0];

        string base_inc_str = string.Empty;
        if (is_full_max == false)
        {
            // The increase is the stats at new_level minus the current stats. Only the text from
            // the first FD.SPACE onward is kept, so the formatted line must contain FD.SPACE or
            // Substring(-1) throws.
            Hashtable loop = EquipUtils.GetStrongValueByEquipLevel(equip_base.id, new_level, 0, false);
            entity.Effects new_base_value = new entity.Effects();
            ConvertUtils.SetProperty( new_base_value, loop );
            EntityUtils.EntityObjSum(ref new_base_value, equip_base.base_effect_values);
            EntityUtils.EntityObjDec(ref new_base_value, eqtf_effects);
            List<string> new_desc_formated = EquipUtils.FormatEffectStr(new_base_value, ShellConfig.sEffectFormat, false, false, true);    
            base_inc_str = new_desc_formated[0].Substring(new_desc_formated[0].IndexOf(FD.SPACE));
        }

        //sub effect
        string add_main_str = string.Empty;
        if (rune != null)
        {
            List<string> grow_effect_info = EquipUtils.FormatEffectStr(rune.sub_effect_values, ShellConfig.sEffectFormat, false, false, true);
            add_main_str = grow_effect_info[0];
        }
        string inc_to_addi = string.Empty;
        if (is_full_max == false && rune != null)
        {
            KeyValuePair<string, double> first_sub_effect;
            // The growth is computed only for the key of the first nonzero sub effect.
            KeyValuePair<string, double> growb_rune_effect_entity = EntityUtils.GetEntityFirstNo0KV<entity.Effects>(rune.sub_effect_values, out first_sub_effect);
            entity.RuneEffectGrowBase base_bags = RuneUtils.GetRuneEffectGrowBase(1, equip_base.quality);
            entity.RuneEffectGrowBase uprade_bags = RuneUtils.GetRuneEffectGrowBase(3, equip_base.quality);
            // Target sub value is grow row 3 plus new_level times grow row 1 for that key.
            // Example: 10 + 4 * 2 = 18 against a current 14 shows an increase of 4.
            double sub_add_grow_value = EntityUtils.GetDoubleValueByField<entity.RuneEffectGrowBase>(uprade_bags, growb_rune_effect_entity.Key)
                + new_level * EntityUtils.GetDoubleValueByField<entity.RuneEffectGrowBase>(base_bags, growb_rune_effect_entity.Key);
            entity.Effects sub_growth = new entity.Effects();
            EntityUtils.EntityObjSum(ref sub_growth, growb_rune_effect_entity.Key, sub_add_grow_value);
            EntityUtils.EntityObjDec(ref sub_growth, rune.sub_effect_values);

            //baowu inc to addi
            List<string> baowu_inc_to_addi = EquipUtils.FormatEffectStr(sub_growth, ShellConfig.sEffectFormat, false, false, true);
            inc_to_addi = baowu_inc_to_addi[0].Substring(baowu_inc_to_addi[0].IndexOf(FD.SPACE));
        }

        //addi effect
        List<string> effect_infos = new List<string>();
        // Additional effects are listed one per line; with none the joined text is empty.
        if (rune != null && rune.addi_effect_values != null)
        {
            effect_infos = EquipUtils.FormatEffectStr(rune.addi_effect_values, ShellConfig.sEffectFormat, false, false, true);
        }
        string adding_str_1 = string.Join(FD.LINE_BREAK, effect_infos.ToArray());

        mygui_ext.SetText(item_level_desc, before_lvl + FD.BTLINE + after_lvl);
        mygui_ext.SetText(item_base_desc, Lang.GetString(PanelMsg.RUNE_UP_EFFECTS_DESC_MSG, desc_str_1, add_main_str, adding_str_1));
        mygui_ext.SetText(desc_add, FD.LINE_BREAK + base_inc_str + FD.UPGRADE_ADD_SEP + inc_to_addi);

        GameObject upgrade_lvl_label = this.FindChild(FD.ITEM_NAME_UPGRADE_LEVEL_LABEL, false, true);
        mygui_ext.SetText(upgrade_lvl_label, Lang.GetString(PanelMsg.RUNE_UPLEV_ADD_ADDI_MSG, equip_base.rune_uplev_x_add_addi));
        // At maximum the level-change colour and fade are skipped.
        if (is_full_max)
        {
            return;
        }

        //Update Attr Title UI
        CanvasGroup desc_add_canvass = desc_add.GetComponent<CanvasGroup>();
        // Without a real level gain the increase text is drawn white and not animated.
        if (is_level_up == false)
        {
            desc_add.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.g_white);
            return;
        }
        desc_add.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.g_green);
        // The alpha is reset to 0 before each fade, so every redraw with a gain replays the
        // animation over one second.
        desc_add_canvass.alpha = 0f;
        this.StartTask(FD.OBJ_NAME_UPGRADE_BTN_AFTER_INFO, UTween.ChangeAlpha(desc_add_canvass, 1f, 1f, false));
    }

    /// <summary>
    /// Returns the predicted level after feeding the chosen items, or 0 while the tab is hidden.
    /// </summary>
    public int UpdateEatEquipItemBar(entity.ChPet ch_pet)
    {
        bool is_visiable = this.Visible;
        if (is_visiable == false)
        {
            return 0;
        }
        if (ch_pet == null)
        {
            ch_pet = _pet_main_panel.GetSelectedChPet();
        }
        GameObject effect_info_box = this.FindChild(FD.EFFECTS_INFO_BOX, false, true);
        GameObject rune_panel_box = this.FindChild(PanelPetMain.Panel_RUNE, false, true);
        GameObject equip_item_bar = mygui_ext.FindChild(effect_info_box, FD.SEL_EQUIP_ITEM_BAR_NAME, false, true);
        GameObject sel_eat_equip_box = mygui_ext.FindChild(equip_item_bar, PanelPetMain.SEL_EQUIP_ITEM_GRID, false, true);
        // Boxes are emptied first so that items no longer in the list do not stay drawn.
        this.ResetEatEquipItemBar();
        // Refreshes _cur_sel_rune_item so the rune data below belongs to the selected slot.
        this.GetCurSelRuneCheid();
        entity.ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(_cur_sel_rune_item.ch_equip_id, _cur_sel_rune_item.equip_id, 0ul);
        entity.EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
        int rune_level = ch_equip.rune != null ? ch_equip.rune.level : 0;
        bool is_full_max = RuneUtils.GetRuneUpgradeBase(rune_level + 1, equip_base.quality) == null;
        mygui_ext.SetActiveIfNeed(rune_panel_box, false);
        mygui_ext.SetActiveIfNeed(effect_info_box, true);
        int selected_eat_exp = 0;
        int selected_base_exp = 0;
        for (int selected_index = 0; selected_index < _sel_eat_equips_info.Count; selected_index++)
        {
            BaowuUpEquipItemData sel_eat_equip_data = _sel_eat_equips_info[selected_index];
            int selected_eat_item_index = selected_index + 1;
            GameObject sel_eat_item_obj = mygui_ext.FindChild(sel_eat_equip_box, PanelPetMain.SEL_EQUIP_ITEM_BOX_NAME_PRE + selected_eat_item_index.ToString(), false, true);
            equip_ext.SetEquipBoxNoTips(sel_eat_item_obj, sel_eat_equip_data.equip_id, sel_eat_equip_data.equip_num, 0, 2, true);
            mygui_ext.SetData(sel_eat_item_obj, sel_eat_equip_data);
            // add_exp feeds the level prediction, while add_base_exp only feeds the silver cost.
            selected_eat_exp += sel_eat_equip_data.add_exp;
            selected_base_exp += sel_eat_equip_data.add_base_exp;
        }
        // At maximum the predicted level stays at the current level.
        int gain_level = rune_level;
        if (is_full_max == false)
        {
            gain_level = CalcUpgrade(ch_equip, equip_base, selected_eat_exp);
        }
        this.UpdateExpBarUI(ch_equip, equip_base, selected_eat_exp, is_full_max);
        int my_silver = PluginMM.role.model.role.silver;
        // Example: items with base exp 3 and 2 cost (3 + 2) * 600 = 3000 silver. The product is
        // computed in int before being stored in the long field.
        _now_need_silver = selected_base_exp * 600;
        GameObject now_use_need_content = mygui_ext.FindChild(equip_item_bar, PanelPetMain.NEED_MONEY_CONTENT, false, true);
        // The owned silver is greyed when it is below the cost.
        mygui_ext.SetText(now_use_need_content, Lang.GetString(PanelMsg.HAN_1, this._now_need_silver, my_silver < this._now_need_silver ? HtmlUtils.SetColor(my_silver.ToString(), TextStyleId.g_gray) : my_silver.ToString()));
        this.UpdateEffectsUI(ch_pet, gain_level);

        return gain_level;

    }
    
    /// <summary>
    /// Fills the current exp bar and the after-feeding bar as percentages of the next level's need.
    /// </summary>
    private void UpdateExpBarUI(entity.ChEquip ch_equip, entity.EquipBase equip_base, int eat_add_exp, bool is_full_max)
    {
        entity.RuneEffect rune = ch_equip.rune;
        int rune_exp = rune != null ? rune.exp : 0;
        int rune_level = rune != null ? rune.level : 0;

        GameObject equip_item_bar = this.FindChild(PanelPetMain.Panel_EXP_ROOT, false, true);
        GameObject right_equip_attr = mygui_ext.FindChild(equip_item_bar, PanelPetMain.Panel_EXP, false, true);        
        GameObject exp_change_bar = mygui_ext.FindChild(right_equip_attr, PanelPetMain.RIGHT_EQUIP_ATTR_EXP_BAR_NAME, false, true);
        GameObject exp_value = mygui_ext.FindChild(right_equip_attr, PanelPetMain.RIGHT_EQUIP_ATTR_EXP_NUM_NAME, false, true);
        GameObject eat_add_exp_bar = mygui_ext.FindChild(right_equip_attr, PanelPetMain.RIGHT_EQUIP_ATTR_ADD_EXP_BAR_NAME, false, true);

        // At maximum the text shows the total exp with the full marker and the current bar is
        // filled.
        if (is_full_max )
        {
            mygui_ext.SetText(exp_value, (rune_exp + eat_add_exp) + FD.RUNE_EXP_FULL_STR);
            exp_change_bar.GetComponent<ClipSlider>().Value = 1.0f;
            return;
        }

        // Integer percentages: exp 30, fed 50 and need 200 give 15 and 40, so the bars are 0.15
        // and 0.40 and the text reads "40%". Feeding past one level gives over 100, for example
        // 215%.
        int full_need_exp = RuneUtils.GetRuneUpgradeBase(rune_level + 1, equip_base.quality).need_exp;
        int now_exp_bar_num = rune_exp * 100 / full_need_exp;
        int eat_add_base_bar_num = (rune_exp + eat_add_exp) * 100 / full_need_exp;
        exp_change_bar.GetComponent<ClipSlider>().Value = now_exp_bar_num / 100f;
        eat_add_exp_bar.GetComponent<ClipSlider>().Value = eat_add_base_bar_num / 100f;
        mygui_ext.SetText(exp_value, eat_add_base_bar_num.ToString() + "%");
    }

    /// <summary>
    /// Empties all five boxes, resets the cost to zero and shows the owned silver.
    /// </summary>
    private void ResetEatEquipItemBar()
    {
        bool is_have_rune_eat = this._rune_ctrl.IsOwnEnEatRune();
        GameObject equip_item_bar = this.FindChild(PanelPetMain.Panel_RIGHT, false, true);
        int eat_grid_i = 1;
        for (; eat_grid_i <= 5; eat_grid_i++)
        {
            GameObject eat_item = mygui_ext.FindChild(equip_item_bar, FD.SEL_EQUIP_ITEM_BOX_NAME_PRE + eat_grid_i.ToString(), false, true);
            ResetEatEquipItem(eat_item);             
            // The package sprite's alpha animation runs only when the player owns something to
            // feed.
            mygui_ext.FindChild<UnityEngine.UI.AlphaChangeAnim>(eat_item, PanelPetMain.EQUIP_PACKAGE_SPRITE, false, true).enabled = is_have_rune_eat;
        }
        _now_need_silver = 0;
        GameObject now_use_need_content = mygui_ext.FindChild(equip_item_bar, PanelPetMain.NEED_MONEY_CONTENT, false, true);
        mygui_ext.SetText(now_use_need_content, Lang.GetString(PanelMsg.HAN_1, 0, PluginMM.role.model.role.silver));
    }

    private void ResetEatEquipItem(GameObject obj_equip_item)
    {
        // Draws an empty box, shows its package sprite and clears its data, so a later click on it
        // finds no item to remove.
        equip_ext.SetEquipBaowuBoxUI(obj_equip_item, 0, 0, false, true, 0);
        mygui_ext.FindChild(obj_equip_item, PanelPetMain.EQUIP_PACKAGE_SPRITE, false, true).SetActive(true);
        mygui_ext.SetData(obj_equip_item, null);
    }
    
    /// <summary>
    /// Simulates level-ups: each next-level need is taken from the pooled exp until the next need
    /// is larger than what remains or no next row exists.
    /// </summary>
    private int CalcUpgrade(entity.ChEquip ch_equip, entity.EquipBase equip_base, int add_exp)
    {
        entity.RuneEffect runeEffect = ch_equip.rune;
        int new_level = runeEffect != null ? runeEffect.level : 0;
        int my_exp = (runeEffect != null ? runeEffect.exp : 0) + add_exp;        
        int need_exp = 999999999;

        entity.RuneUpgradeBase rune_billet_data;
        // Example: level 2, exp 50, fed 300 gives 350; a need of 200 reaches level 3 with 150
        // left, and a need of 250 then stops the loop at 3. With nothing fed the current level is
        // returned.
        bool can_go_next_level = add_exp > 0 && my_exp > 0;
        while (can_go_next_level)
        {
            rune_billet_data = RuneUtils.GetRuneUpgradeBase(new_level + 1, equip_base.quality);
            if (rune_billet_data == null)
            {
                break;
            }
            need_exp = rune_billet_data.need_exp;
            if (need_exp > my_exp)
            {
                // Zeroing the pool ends the loop when the next level cannot be reached.
                my_exp = 0;
            }
            else
            {
                new_level += 1;
                my_exp -= need_exp;
            }
            can_go_next_level = add_exp > 0 && my_exp > 0;
        }
        return new_level;
    }

    /// <summary>
    /// Sends the upgrade with the chosen items' ch_equip_ids after checking that something is
    /// chosen and that silver covers the last computed cost.
    /// </summary>
    private void DoUpgrade()
    {
        // Refers to the same list object as the field, not a copy, so no copy is taken before the
        // list is cleared below.
        List<BaowuUpEquipItemData> make_baowu_upgrade_info = _sel_eat_equips_info;
        if (make_baowu_upgrade_info.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString(PanelMsg.BAOWU_UP_NO_SEL_EQUIP_TIP), false, false);
            return;
        }

        bool is_silver_enough = PluginMM.role.model.role.silver >= _now_need_silver;
        if (is_silver_enough == false)
        {
            PluginMM.packageControl.ShowItemGet(89000002);
            return;
        }

        List<int> sel_eat_items = new List<int>();
        for (int sel_item_index = 0; sel_item_index < make_baowu_upgrade_info.Count; sel_item_index++)
        {
            BaowuUpEquipItemData baowu_up_item = make_baowu_upgrade_info[sel_item_index];
            sel_eat_items.Add(baowu_up_item.ch_equip_id);
        }
        this.GetCurSelRuneCheid();
        // The rune's base data is looked up by the selected slot's equip_id after refreshing the
        // selected slot.
        entity.EquipBase equip_base = DB.EquipBaseMap[this._cur_sel_rune_item.equip_id];

        entity.ChPet ch_pet = this._pet_main_panel.GetSelectedChPet();
        _rune_ctrl.model.SendUpgradeRune(ch_pet.client_in_bar_id, _cur_sel_rune_item, equip_base, sel_eat_items);
        // The selection is cleared right after sending; the boxes keep their drawing until the bar
        // is next redrawn.
        _sel_eat_equips_info.Clear();
    }

    //---------------logic functions-------------------  
    private void OnClickEatEquipItem(int item_id)
    {
        bool has_own_eat_rune = this.CheckHasEatEquip();
        if (has_own_eat_rune == false)
        {
            return;
        }
        GameObject sel_eat_item = this.FindChild(PanelPetMain.SEL_EQUIP_ITEM_PATH_PRE + item_id, false, true);
        bool is_show_unknow = UnityEngine.ugui_ext.IsActive(mygui_ext.FindChild(sel_eat_item, PanelPetMain.EQUIP_UNKNOWN_SPRITE, false, true));
        if (is_show_unknow == false)
        {
            this._rune_up_sel_panel = this._rune_ctrl.ShowRuneUpSelPanel(_sel_eat_equips_info);
            return;
        }
        BaowuUpEquipItemData sel_item_data = mygui_ext.GetData(sel_eat_item) as BaowuUpEquipItemData;
        if (sel_item_data != null)
        {
            // List.Remove drops the first entry equal to the box's item.
            _sel_eat_equips_info.Remove(sel_item_data);
        }
        UpdateEatEquipItemBar(_pet_main_panel.GetSelectedChPet());
    }

    /// <summary>
    /// Returns the selected slot's ch_equip_id, or 0 when nothing is selected, and stores the
    /// slot's data in _cur_sel_rune_item.
    /// </summary>
    private int GetCurSelRuneCheid()
    {
        ToggleGroup group = this.FindChild<ToggleGroup>(PanelPetMain.BaowuUpgradeLogic_BAOWU_TG, false, true);
        Toggle sel_toggle = group.GetFirstSelected();
        bool no_selected = sel_toggle == null;

        int sel_ch_rune_cheid;

        if (no_selected)
        {
            sel_ch_rune_cheid = 0;            
        }
        else
        {
            _cur_sel_rune_item = mygui_ext.GetData(sel_toggle) as entity.RuneItem;
            sel_ch_rune_cheid = _cur_sel_rune_item.ch_equip_id;            
        }
        return sel_ch_rune_cheid;
    }

    /// <summary>
    /// Returns whether the player owns an item to feed; when not, it shows the item-get popup
    /// before returning false.
    /// </summary>
    private bool CheckHasEatEquip()
    {
        bool has_own_eat_rune = this._rune_ctrl.IsOwnEnEatRune();
        bool go_on;
        if (has_own_eat_rune == false)
        {
            PluginMM.packageControl.ShowItemGet(89000040);
            go_on = false;
        }
        else
        {
            go_on = true;
        }
        return go_on;
    }
    
    /// <summary>
    /// Keeps the first old_sel_eat_num entries unconditionally, then adds each later entry whose
    /// cost fits the remaining silver; a skipped entry does not stop later cheaper ones.
    /// </summary>
    private List<BaowuUpEquipItemData> formatSelEatEquipsForSilver(List<BaowuUpEquipItemData>    sel_eat_equips_info, int old_sel_eat_num)
    {
        long my_money = PluginMM.role.model.role.silver;
        long cur_money = my_money;
        long BASE_EXP_MONEY = 600;
        
		List<BaowuUpEquipItemData> ret_list = new List<BaowuUpEquipItemData>();

        if( old_sel_eat_num > 0 )
        {
            ret_list.AddRange(sel_eat_equips_info.GetRange( 0, old_sel_eat_num ));

            long exps_sum = 0;

            foreach( BaowuUpEquipItemData it in ret_list )
            {
                exps_sum += it.add_base_exp;
            }

            // The silver already claimed by kept entries is taken from the budget first.
            cur_money -= ( exps_sum ) * BASE_EXP_MONEY;
        }

        // If the kept entries already cost more than the player has, only they are returned.
        if ( cur_money < 0 )
        {
            return ret_list;
        }

        // Example: silver 5000 minus kept base exp 3 (1800) leaves 3200; base 4 (2400) is kept,
        // leaving 800; base 2 (1200) is skipped; base 1 (600) is kept.
        for( int i = old_sel_eat_num ; i < sel_eat_equips_info.Count ; ++ i )
        {
            BaowuUpEquipItemData it = ( sel_eat_equips_info[i] );
            long top_count_money = (it.add_base_exp) * BASE_EXP_MONEY;

            // An entry costing exactly the remaining silver is still kept.
            if ( !( cur_money < top_count_money ) )
            {
                ret_list.Add( it );
                cur_money -= top_count_money;   
            }
        }

       

        return ret_list;
    }
}
