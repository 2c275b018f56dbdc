/*
 * Drives a selectable pet list inside a pet panel. On show it decides whether it belongs on the
 * parent's current tab, fills itself from the pet model using a filter chosen by tab, and
 * publishes the selection through OnSelected and, on PetZhRongMainPanel, through that panel's
 * cur_sel_pet. Model events from pets, equip bars, package items, quality and sprite guard all
 * lead to UpdateUI, which branches to UpdateMyCPetUI for the local role or UpdateOtherRoleCPetUI
 * for another role. MyUIList hides whether items live in a scrolling List or in three fixed
 * ToggleGroup slots; the slots are used only on the pet_main_sprite_tab tab.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;
using entity;

public class PetListUILogic : UiLogicSelTab {

    /// <summary>
    /// Cached selection, refreshed by GetSelectedChPet and cleared in OnHide; OnChangeMainTab
    /// compares it by reference to detect a change.
    /// </summary>
    ChPet _cur_sel_ch_pet = null;

    /// <summary>
    /// Created once; OnShow decides on each show which of its two backends, list_ui or tg, is set.
    /// </summary>
    MyUIList _pet_list_ui = new MyUIList();

    /// <summary>
    /// Assigned in OnShow, so methods that read it rely on OnShow having run first.
    /// </summary>
    IPetMPanel _pet_main_panel;

    PetStrongControl _pet_strong_ctrl;

    PetControl _pet_ctrl;

    PetEquipControl _pet_equip_ctrl;

    /// <summary>
    /// When set to the sprite tab id, this instance shows only on that tab and is the only one that
    /// subscribes to sprite guard events.
    /// </summary>
    public string zhiding_tab_name;

    /// <summary>
    /// Raised when the selection is set or found to have changed; OnChangeMainTab and
    /// OnUpAutoselSet can raise it with null.
    /// </summary>
    public event System.Action<ChPet> OnSelected = null;

    /// <summary>
    /// Separate from OnInit; the subscriptions happen only for the sprite-tab instance.
    /// </summary>
    public void RegEventHandle()
    {
        if (zhiding_tab_name != "主界面标签/pet_main_sprite_tab")
        {
            return;
        }
        PluginMM.pet_sprite_guard.model.RecvEatSpriteEvent += RecvEatSpriteEvent;
        PluginMM.pet_sprite_guard.model.RecvBreakEvent += RecvBreakEvent;
        PluginMM.pet_sprite_guard.model.RecvSprintInfoEvent += RecvSprintInfoEvent;
    }

    protected override void OnInit()
    {
        // Every subscription made here is removed in OnTerm.
        _pet_ctrl.model.OnPetsListUpdate += OnPetsListUpdate;
        _pet_ctrl.model.OnPetFightInfoUpdate += OnPetFightInfoUpdate;
        _pet_equip_ctrl.model.OnPetEquipBarInit += OnPetEquipBarInit;
        _pet_strong_ctrl.model.OnPetUpQualityEvent += OnPetUpQualityEvent;
        _pet_strong_ctrl.model.OnUpAutoselSet += OnUpAutoselSet;
        PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
    }

    protected override void OnTerm()
    {
        _pet_equip_ctrl.model.OnPetEquipBarInit -= OnPetEquipBarInit;
        _pet_strong_ctrl.model.OnPetUpQualityEvent -= OnPetUpQualityEvent;
        _pet_strong_ctrl.model.OnUpAutoselSet -= OnUpAutoselSet;
        PluginMM.packageControl.model.OnPackageItemUpdate -= OnPackageItemUpdate;
        _pet_ctrl.model.OnPetsListUpdate -= OnPetsListUpdate;
        _pet_ctrl.model.OnPetFightInfoUpdate -= OnPetFightInfoUpdate;
    }

    protected override void OnShow()
    {
        UILogic parent_logic = base.GetRootLogic();
        // Empty when the root logic is not an IPetMPanel.
        string curTabId = parent_logic is IPetMPanel ? (parent_logic as IPetMPanel).GetCurSelTabId() : "";

        // A general-purpose list hides itself on tabs that do not use it; for example, with a
        // PetZhRongMainPanel parent on pet_main_sprite_tab, it hides, because only intensify,
        // jinglian, rune and compound keep it.
        if (zhiding_tab_name != "主界面标签/pet_main_sprite_tab")
        {
            if (parent_logic is PetZhRongMainPanel)
            {
                if (!(curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_jinglian_sel_tab"
                      || curTabId == "主界面标签/pet_main_rune_tab" || curTabId == "主界面标签/pet_main_compound_tab"))
                {
                    base.gameObject.SetActive(false);
                    return;
                }
            }
            else if (parent_logic is PetMainPanel)
            {
                if (curTabId == "主界面标签/pet_main_sel_lib_tab")
                {
                    base.gameObject.SetActive(false);
                    return;
                }
            }
        }
        else
        {
            // Falls back to the direct parent's tab when the root is not an IPetMPanel.
            if (curTabId == "")
            {
                var cur_panel = base.GetParentLogic();
                curTabId = cur_panel is IPetMPanel ? (cur_panel as IPetMPanel).GetCurSelTabId() : "";
            }

            if (curTabId != "主界面标签/pet_main_sprite_tab")
            {
                base.gameObject.SetActive(false);
                return;
            }
        }

        GameObject go_mylist = base.FindChild("mainpanel/my_list_ui", false, true);
        // Exactly one backend is set, because MyUIList checks list_ui first; a stale list_ui would
        // bypass the ToggleGroup slots.
        if (curTabId == "主界面标签/pet_main_sprite_tab")
        {
            _pet_list_ui.list_ui = null;
            _pet_list_ui.tg = go_mylist.GetComponent<ToggleGroup>();
        }
        else
        {
            _pet_list_ui.list_ui = go_mylist.GetComponent<List>();
            _pet_list_ui.tg = null;
        }

        // Prefers the root as the panel and otherwise uses the direct parent.
        _pet_main_panel = parent_logic is IPetMPanel ? parent_logic as IPetMPanel : base.GetParentLogic() as IPetMPanel;

        // Passing true makes a non-ZhRong panel select the first pet again.
        UpdateUI(true);

        // A pending sub-tab choice from the root MPanelSelTab is applied only for these three
        // tabs, after the list has been refilled.
        string main_tab_id = _pet_main_panel.GetCurSelTabId();
        if (main_tab_id != "主界面标签/main_sel_tab_set" && main_tab_id != "主界面标签/pet_up_quality_tab" && main_tab_id != "主界面标签/pet_equip_sel_tab")
            return;

        MPanelSelTab sub_tab = base.GetRootLogic() as MPanelSelTab;
        if (string.IsNullOrEmpty(sub_tab.sel_sub_tab_name))
            return;

        // On main_sel_tab_set, the choice is applied only while this list is visible.
        if (main_tab_id == "主界面标签/main_sel_tab_set" && !base.Visible)
            return;

        SelSubTab(sub_tab);
    }

    protected override void OnHide()
    {
        // Prevents a hidden list from reporting a pet picked before it was hidden.
        _cur_sel_ch_pet = null;

        base.OnHide();
    }

    protected override void OnChange(string id)
    {
        // Only toggle changes on the list itself count as a selection change.
        if (id != "my_list_ui")
            return;

        GetSelectedChPet();

        if (OnSelected != null && _cur_sel_ch_pet != null)
        {
            OnSelected(_cur_sel_ch_pet);
        }

        string curTabId = _pet_main_panel.GetCurSelTabId();
        // For another role's list, the selection is not written back to the panel.
        if (!ObjUtils.IsSelfRole(base.GetRootLogic()))
            return;

        // Stores the pick in the ZhRong panel so that UpdateMyCPetUI can restore it after a
        // refill.
        if (curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_jinglian_sel_tab" || curTabId == "主界面标签/pet_main_sprite_tab"
            || curTabId == "主界面标签/pet_main_rune_tab" || curTabId == "主界面标签/pet_main_compound_tab")
        {
            (_pet_main_panel as PetZhRongMainPanel).cur_sel_pet = _cur_sel_ch_pet;
        }
    }
    protected override void OnClick(string id)
    {
        if (id == "up_pet_box_num_btn")
        {
            PluginMM.pet.ExtendPetSpace();
        }
        else if (id == "autoselset") //点击打开自动选择设置面板
        {
            // Passes the current tab so the settings panel knows which tab it serves.
            _pet_strong_ctrl.ShowUpAutoSelSetPanel(_pet_main_panel.GetCurSelTabId());
        }
    }
    /// <summary>
    /// On a ZhRong parent, it only toggles autoselset and refills the local role's list without a
    /// reset. Otherwise it runs a full refresh and raises OnSelected only when the selected object
    /// changed.
    /// </summary>
    public void OnChangeMainTab()
    {
        if (base.GetParentLogic() is PetZhRongMainPanel)
        {
            if (!base.Visible)
                return;

            string curTabId = _pet_main_panel.GetCurSelTabId();
            base.FindChild("autoselset", false, true).SetActive(curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_main_compound_tab");

            // Refilling a list that belongs to another role is skipped here.
            if (!ObjUtils.IsSelfRole(ObjUtils.GetGcid(base.GetRootLogic())))
                return;

            UpdateMyCPetUI(false);
            return;
        }

        ChPet last_sel_ch_pet = _cur_sel_ch_pet;

        UpdateUI(false);

        GetSelectedChPet();

        if (OnSelected != null && last_sel_ch_pet != _cur_sel_ch_pet)
        {
            OnSelected(_cur_sel_ch_pet == null ? null : _cur_sel_ch_pet);
        }
    }

    /// <summary>
    /// Mirrors the non-ZhRong branch of OnChangeMainTab; a ZhRong parent ignores auto-select
    /// setting changes.
    /// </summary>
    void OnUpAutoselSet()
    {
        if (base.GetParentLogic() is PetZhRongMainPanel)
            return;

        ChPet last_sel_ch_pet = _cur_sel_ch_pet;

        UpdateUI(false);

        GetSelectedChPet();

        if (OnSelected != null && last_sel_ch_pet != _cur_sel_ch_pet)
        {
            OnSelected(_cur_sel_ch_pet == null ? null : _cur_sel_ch_pet);
        }
    }

    /// <summary>
    /// True for four tabs; on these, the list is filtered to GetEnStrongChPets, and a PetMainPanel
    /// keeps a still-valid selection.
    /// </summary>
    private bool IsOnlyShowHetiFight(string tabname)
    {
        bool only_show_heti_fight = tabname == "主界面标签/主界面标签_序号_0" || tabname == "主界面标签/pet_up_quality_tab" || 
            tabname == "主界面标签/主界面标签_序号_4" || tabname == "主界面标签/pet_main_strength_tab";

        return only_show_heti_fight;
    }

    /// <summary>
    /// Each model event refreshes without resetting the selection.
    /// </summary>
    void OnPetsListUpdate()
    {
        UpdateUI();
    }

    void OnPetEquipBarInit()
    {
        UpdateUI();
    }

    void OnPackageItemUpdate()
    {
        UpdateUI();
    }

    void OnPetUpQualityEvent(int pet_id)
    {
        UpdateUI();
    }



    public void RecvEatSpriteEvent(entity.EffectsForFight a, string b)
    {
        UpdateUI();
    }

    public void RecvBreakEvent()
    {
        UpdateUI();
    }

    public void RecvSprintInfoEvent()
    {
        UpdateUI();
    }

    /// <summary>
    /// Refreshes only when the panel is a PetZhRongMainPanel.
    /// </summary>
    void OnPetEquipBarUpdate(int pet_equip_bar_id, int equip_sort_id)
    {
        if (!(_pet_main_panel is PetZhRongMainPanel))
            return;
        UpdateUI();
    }

    void RuneItemsGetEvent()
    {
        if (!(_pet_main_panel is PetZhRongMainPanel))
            return;
        UpdateUI();
    }

    /// <summary>
    /// Refreshes only the local role's list and only while visible.
    /// </summary>
    void OnPetFightInfoUpdate()
    {
        if (!base.Visible)
            return;
        ulong rootPlayerAccount = ObjUtils.GetGcid(base.GetRootLogic());
        if (!ObjUtils.IsSelfRole(rootPlayerAccount))
            return;
        UpdateMyCPetUI(false);
    }

    /// <summary>
    /// Returns when the parent is hidden. autoselset is hidden first and later shown again by
    /// UpdateMyCPetUI on its three tabs. The other-role path runs even while this list is hidden,
    /// because UpdateOtherRoleCPetUI switches its own active state.
    /// </summary>
    public void UpdateUI(bool is_reset_sel = false)
    {
        bool is_sel_pet = base.GetParentLogic().Visible;
        if (!is_sel_pet) return;
        if (base.Visible)
            mygui_ext.SetActive(base.gameObject, "autoselset", false, false);
        ulong owner_gcid = ObjUtils.GetGcid(base.GetRootLogic());
        if (ObjUtils.IsSelfRole(owner_gcid))
        {
            if (!base.Visible)
                return;
            UpdateMyCPetUI(is_reset_sel);
        }
        else
        {
            UpdateOtherRoleCPetUI(owner_gcid);
        }
    }

    /// <summary>
    /// Starts from the full PetsList; an empty list hides the whole panel. heti_pet_num is taken
    /// before any filtering, so with 7 owned pets and en_own_pet_num 20 the counter reads "7/20"
    /// whatever the filter shows.
    /// </summary>
    void UpdateMyCPetUI(bool is_reset_sel)
    {
        List<ChPet> hetipets = PluginMM.pet.model.PetsList;
        if (hetipets.Count == 0)
        {
            (_pet_main_panel as MyPanel2).gameObject.SetActive(false);
            return;
        }

        int heti_pet_num = hetipets.Count;
        bool is_sel_fight_or_onlyheti = false;
        string curTabId = _pet_main_panel.GetCurSelTabId();

        // On the ZhRong panel, the tab decides the source list, and the flag is set regardless of
        // tab.
        if (_pet_main_panel is PetZhRongMainPanel)
        {
            is_sel_fight_or_onlyheti = true;

            if (curTabId == "主界面标签/pet_jinglian_sel_tab" || curTabId == "主界面标签/pet_main_intensify_tab")
            {
                // Until the function is open, intensify and jinglian offer only heti and fighting
                // pets.
                if (base.IsFuncOpen((int)FuncOpen.FUNCID_PET_HETI_USE_GOOUT))
                    hetipets = PluginMM.pet.model.GetEnStrongChPets(false);
                else
                    hetipets = PluginMM.pet.model.GetHetiAndFightCPet(0, false);
            }
            else if (curTabId == "主界面标签/pet_main_sprite_tab")
            {
                hetipets = PluginMM.pet.model.GetHetiAndFightCPet(0, false);
            }
            else if (curTabId == "主界面标签/pet_main_rune_tab" || curTabId == "主界面标签/pet_main_compound_tab")
            {
                hetipets = PluginMM.pet.model.GetEnRuneChPets();
            }
            else
            {
                hetipets = PluginMM.pet.model.GetHetiAndFightCPet(0, true);
            }
        }
        else
        {
            // Any other panel filters only on the four IsOnlyShowHetiFight tabs, shenge and
            // openBox; other tabs keep the full PetsList.
            is_sel_fight_or_onlyheti = IsOnlyShowHetiFight(curTabId);

            if (is_sel_fight_or_onlyheti)
            {
                hetipets = PluginMM.pet.model.GetEnStrongChPets(false);
            }
            else if (curTabId == "主界面标签/pet_main_shenge_tab")
            {
                hetipets = PluginMM.pet.model.GetHasShengeChPets(0, true);
            }
            else if (curTabId == "主界面标签/pet_openBox_tab")
            {
                hetipets = PluginMM.pet.model.GetEnvChPets();
            }
        }

        GameObject go_heti_pet = base.FindChild("mainpanel/pet_panel/heti_pet_num", false, true);
        GameObject go_extend_btn = base.FindChild("mainpanel/up_pet_box_num_btn", false, true);

        // Filled before the empty check, so an empty filter leaves the list empty instead of
        // stale.
        _pet_list_ui.UpdateItems<ChPet>(hetipets, SetPetItemData, 0);

        // An empty filtered list hides the counter and the extend button and leaves the selection
        // alone.
        if (hetipets.Count == 0)
        {
            go_heti_pet.SetActive(false);
            go_extend_btn.SetActive(false);
            return;
        }

        // Read after the refill, so it is whatever selection survived the new items.
        object sel_data = _pet_list_ui.GetFirstSelectedData();

        mygui_ext.FindChild(go_heti_pet, "cp_num", false, true).SetText(heti_pet_num + "/" + PluginMM.pet.model.en_own_pet_num);

        // The reset path on a non-ZhRong panel always selects and announces the first pet.
        if (is_reset_sel && !(_pet_main_panel is PetZhRongMainPanel))
        {
            _pet_list_ui.SelectItemByData(hetipets[0], true, true);

            if (OnSelected != null)
            {
                OnSelected(hetipets[0]);
            }
        }
        else if (_pet_main_panel is PetMainPanel)
        {
            // Keeps the current pick if that pet is fighting or heti or still in the filtered
            // list; otherwise it falls back to the first pet.
            if (is_sel_fight_or_onlyheti && hetipets.Count > 0)
            {
                ChPet sel_pet = sel_data as ChPet;
                bool is_keep_sel = sel_data != null && (PluginMM.pet.model.IsFightOrHeti(sel_pet.id, 0) || hetipets.Contains(sel_pet));

                if (!is_keep_sel)
                {
                    _pet_list_ui.SelectItemByData(hetipets[0], true, true);

                    if (OnSelected != null)
                    {
                        OnSelected(hetipets[0]);
                    }
                }
            }
        }
        else if (_pet_main_panel is PetZhRongMainPanel)
        {
            // A positive sel_cpid is a pet id requested by the equip control. If that pet is
            // fighting or heti, it is selected, announced, and consumed by setting sel_cpid back
            // to 0. Otherwise the request stays pending.
            bool is_sel_fight_ht_pet = _pet_equip_ctrl.fight_ht_sel_panel == null ? true : _pet_equip_ctrl.fight_ht_sel_panel.sel_cpid <= 0;
            if (!is_sel_fight_ht_pet)
            {
                int cpid = _pet_equip_ctrl.fight_ht_sel_panel.sel_cpid;
                bool isfighthetiPet = _pet_ctrl.model.IsFightOrHeti(cpid, 0);
                if (isfighthetiPet)
                {
                    ChPet temp_cp = _pet_ctrl.model.PetsDict[cpid];
                    _pet_list_ui.SelectItemByData(temp_cp, true, true);

                    if (OnSelected != null)
                    {
                        OnSelected(temp_cp);
                    }

                    _pet_equip_ctrl.fight_ht_sel_panel.sel_cpid = 0;
                }
            }
            else
            {
                PetZhRongMainPanel zhrong_panel = _pet_main_panel as PetZhRongMainPanel;
                // Reset is needed when the panel remembers no pet, when its pet left the filtered
                // list, or when it already matches the list selection by id. For example, with pet
                // A remembered and pet B selected, no reset is needed, so A is reselected.
                bool is_need_reset = zhrong_panel.cur_sel_pet == null || !hetipets.Contains(zhrong_panel.cur_sel_pet)
                    || (sel_data != null && zhrong_panel.cur_sel_pet.id == (sel_data as ChPet).id);

                if (!is_need_reset)
                {
                    _pet_list_ui.SelectItemByData(zhrong_panel.cur_sel_pet, true, true);

                    if (OnSelected != null)
                    {
                        OnSelected(zhrong_panel.cur_sel_pet);
                    }
                }
                else if (!is_reset_sel && sel_data != null)
                {
                    // With no reset requested and a surviving list selection, the event fires only
                    // if the panel's pet is a different object; for example, with A remembered and
                    // A still selected, nothing fires.
                    if (zhrong_panel.cur_sel_pet != sel_data && OnSelected != null)
                    {
                        OnSelected(sel_data as ChPet);
                    }
                }
                else
                {
                    _pet_list_ui.SelectItemByData(hetipets[0], true, true);

                    if (OnSelected != null)
                    {
                        OnSelected(hetipets[0]);
                    }
                }
            }
        }

        // The counter shows only on that tab. The extend button shows on that tab or when the
        // filtered list has five or more pets: with 4 pets on another tab it is hidden, with 5 it
        // shows.
        go_heti_pet.SetActive(curTabId == "主界面标签/出战和合体_按钮");
        go_extend_btn.SetActive(curTabId == "主界面标签/出战和合体_按钮" || !(hetipets.Count < 5));

        // Restores the autoselset button that UpdateUI hid.
        if (curTabId == "主界面标签/pet_up_quality_tab" || curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_main_compound_tab")
        {
            base.FindChild("autoselset", false, true).SetActive(true);
        }

        // Has no effect in ToggleGroup mode.
        _pet_list_ui.MoveToFirstSelectedItem(false, false);

        // On the five ZhRong tabs, the final selection is written back to the panel.
        if (!(curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_jinglian_sel_tab" || curTabId == "主界面标签/pet_main_sprite_tab"
              || curTabId == "主界面标签/pet_main_rune_tab" || curTabId == "主界面标签/pet_main_compound_tab"))
            return;

        (_pet_main_panel as PetZhRongMainPanel).cur_sel_pet = _pet_list_ui.GetFirstSelectedData() as ChPet;
    }

    /// <summary>
    /// Lists another role's heti and fighting pets, or its shenge pets on that tab. An empty result
    /// hides this list and swaps other_pet_op for other_role_op on the parent; otherwise the swap
    /// is reversed. It keeps any existing selection or picks the first pet, and it always raises
    /// OnSelected, even when nothing changed.
    /// </summary>
    void UpdateOtherRoleCPetUI(ulong gcid)
    {
        List<ChPet> hetipets = PluginMM.other_role.model.GetOtherHtFightCpets(gcid);

        UILogic parent_logic = base.GetParentLogic();
        // Looked up without the third flag set and checked for null before use, so the panel may
        // lack it.
        GameObject go_pet_left_op = parent_logic.FindChild("mainpanel/other_pet_op", false, false);

        string curTabId = _pet_main_panel.GetCurSelTabId();
        if (curTabId == "主界面标签/pet_main_shenge_tab")
        {
            hetipets = PluginMM.pet.model.GetHasShengeChPets(gcid, true);
        }

        if (hetipets.Count == 0)
        {
            base.gameObject.SetActive(false);

            if (go_pet_left_op != null)
            {
                go_pet_left_op.SetActive(false);
                parent_logic.FindChild("other_role_op", false, true).SetActive(true);
            }
            return;
        }

        base.gameObject.SetActive(true);

        if (go_pet_left_op != null)
        {
            go_pet_left_op.SetActive(true);
            parent_logic.FindChild("other_role_op", false, true).SetActive(false);
        }

        _pet_list_ui.UpdateItems<ChPet>(hetipets, SetPetItemData, 0);

        // The counter and extend button apply only to the local role.
        base.FindChild("mainpanel/pet_panel/heti_pet_num", false, true).SetActive(false);
        base.FindChild("mainpanel/up_pet_box_num_btn", false, true).SetActive(false);

        object sel_data = _pet_list_ui.GetFirstSelectedData();
        if (sel_data == null)
        {
            sel_data = hetipets[0];
            _pet_list_ui.SelectItemByData(hetipets[0], true, true);
        }

        if (OnSelected != null)
        {
            OnSelected(sel_data as ChPet);
        }
    }

    /// <summary>
    /// Per-item fill callback for UpdateItems, for both backends.
    /// </summary>
    void SetPetItemData(GameObject go_pet_item, ChPet cpet)
    {
        // On the ZhRong panel, the item is renamed by bar id, because the ToggleGroup backend
        // selects items by that name.
        if (_pet_main_panel is PetZhRongMainPanel && cpet.client_in_bar_id >= 0)
        {
            go_pet_item.name = "pet_item_index_" + cpet.client_in_bar_id;
        }

        ulong owner_gcid = ObjUtils.GetGcid(base.GetRootLogic());

        Toggle tg_select = go_pet_item.GetComponent<Toggle>();
        // Reset on each fill because the equip-tab check below can disable the same objects.
        tg_select.interactable = true;

        go_pet_item.SetData(cpet);
        // A positive id is a real pet; otherwise the item is drawn as an empty bar slot from
        // client_in_bar_id.
        if (cpet.id > 0)
        {
            PetUIExt.SetPetBoxUI(go_pet_item, cpet, false, false, owner_gcid);
        }
        else
        {
            PetUIExt.SetPetBoxUI(go_pet_item, 0, 0, cpet.client_in_bar_id, 0, true);
        }

        // Another role's items never show the red bubble.
        if (!ObjUtils.IsSelfRole(owner_gcid))
        {
            mygui_ext.FindChild(go_pet_item, "red_bubble", false, true).SetActive(false);
            return;
        }

        string curTabId = _pet_main_panel.GetCurSelTabId();

        // On the equip tab, an empty bar 1 needs the intensify function and an empty bar 2 needs
        // the up-quality function. A locked slot shows the level text and cannot be toggled.
        if (_pet_main_panel is PetZhRongMainPanel && curTabId == "主界面标签/pet_equip_sel_tab" && cpet.pet_id == 0)
        {
            bool st_func_open = cpet.client_in_bar_id == 1 ? base.IsFuncOpen((int)FuncOpen.FUNCID_PET_INTENSIFY) : true;
            if (!st_func_open)
            {
                int openlevel = PluginMM.func_open.GetLevelLimit((int)FuncOpen.FUNCID_PET_INTENSIFY);
                mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_pet_item, "sprit_num", false, true), Lang.GetString("gWIM+XqciYP0wUiNXOZhFA==", new object[] { openlevel }));
                tg_select.interactable = false;
            }

            bool qi1_func_open = cpet.client_in_bar_id == 2 ? base.IsFuncOpen((int)FuncOpen.FUNCID_PET_UPQUALITY) : true;
            if (!qi1_func_open)
            {
                int openlevel = PluginMM.func_open.GetLevelLimit((int)FuncOpen.FUNCID_PET_UPQUALITY);
                mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_pet_item, "sprit_num", false, true), Lang.GetString("gWIM+XqciYP0wUiNXOZhFA==", new object[] { openlevel }));
                tg_select.interactable = false;
            }
        }

        // The red-bubble condition depends on the panel type and the current tab; unlisted tabs
        // show none.
        bool isDisplayRedFlag = false;

        if (_pet_main_panel is PetMainPanel)
        {
            switch (curTabId)
            {
                case "主界面标签/主界面标签_序号_4":
                    {
                        isDisplayRedFlag = _pet_strong_ctrl.isAddHuanhuaRedFlag(cpet);
                        break;
                    }
                case "主界面标签/pet_up_quality_tab":
                    {
                        // Only pets placed in a bar can show the up-quality bubble.
                        int pet_bar_id = PluginMM.pet.GetBarId(cpet.id, 0);
                        if (pet_bar_id > -1)
                        {
                            isDisplayRedFlag = PluginMM.pet_strong_ctrl.isEnUpgradeAutoEat(cpet) || PluginMM.pet_strong_ctrl.isEnUpgradeBreakLev(cpet);
                        }
                        break;
                    }
                case "主界面标签/主界面标签_序号_0":
                    {
                        isDisplayRedFlag = _pet_strong_ctrl.isHasRedFlag(cpet);
                        break;
                    }
                case "主界面标签/pet_main_strength_tab":
                    {
                        isDisplayRedFlag = _pet_strong_ctrl.isEnUpQuality(cpet);
                        break;
                    }
                case "主界面标签/pet_main_shenge_tab":
                    {
                        isDisplayRedFlag = PluginMM.pet_shenge.IsHasUpgradeOrJihuoRedFlag(cpet);
                        break;
                    }
                case "主界面标签/pet_openBox_tab":
                    {
                        isDisplayRedFlag = PluginMM.petenv.model.CheckBarRedFlagByBarid(cpet.client_in_bar_id);
                        break;
                    }
                default:
                    isDisplayRedFlag = false;
                    break;
            }
        }
        else if (_pet_main_panel is PetZhRongMainPanel)
        {
            // Placeholders get -1, so every ZhRong case below yields false for them.
            int pet_bar_id = cpet.id > 0 ? PluginMM.pet.GetBarId(cpet.id, 0) : -1;

            switch (curTabId)
            {
                case "主界面标签/pet_jinglian_sel_tab":
                    {
                        isDisplayRedFlag = pet_bar_id > -1 && PluginMM.petEquipControl.IsHasJinglianRedFlagByBarId(pet_bar_id);
                        break;
                    }
                case "主界面标签/pet_main_sprite_tab":
                    {
                        isDisplayRedFlag = pet_bar_id > -1 && PluginMM.pet_sprite_guard.IsHasSpriteGuardRedFlag(pet_bar_id, -1);
                        break;
                    }
                case "主界面标签/pet_main_rune_tab":
                    {
                        isDisplayRedFlag = pet_bar_id > -1 && PluginMM.rune.IsEnDressOrBetterRune(pet_bar_id);
                        break;
                    }
                default:
                    isDisplayRedFlag = false;
                    break;
            }
        }

        // 最后执行
        mygui_ext.FindChild(go_pet_item, "red_bubble", false, true).SetActive(isDisplayRedFlag);
    }

    /// <summary>
    /// When hidden, it returns null without touching the cache. Otherwise it reads the list
    /// selection and drops a real pet (id &gt; 0) that GetPet no longer finds for the owner.
    /// Placeholders with id &lt;= 0 are kept.
    /// </summary>
    public ChPet GetSelectedChPet()
    {
        if (!base.Visible)
        {
            return null;
        }

        _cur_sel_ch_pet = null;

        object data = _pet_list_ui.GetFirstSelectedData();

        if (data != null)
        {
            _cur_sel_ch_pet = data as ChPet;

            if (_cur_sel_ch_pet != null && _cur_sel_ch_pet.id > 0
                && PluginMM.pet.model.GetPet(_cur_sel_ch_pet.id, ObjUtils.GetGcid(base.GetRootLogic()), false, false) == null)
            {
                _cur_sel_ch_pet = null;
            }
        }

        return _cur_sel_ch_pet;
    }

    /// <summary>
    /// Treats the sub-tab id as a pet id; System.Convert.ToInt32 throws on non-numeric text, and
    /// values &lt;= 0 are ignored. The lookup uses the same source the list was filled from: strong
    /// pets for the local role on strong tabs, or heti and fighting pets otherwise.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        if (!base.Visible)
            return;

        if (string.IsNullOrEmpty(sel_sub_id))
            return;

        int sel_id = System.Convert.ToInt32(sel_sub_id);
        if (sel_id <= 0)
            return;

        string curTabId = _pet_main_panel.GetCurSelTabId();
        ulong owner_gcid = ObjUtils.GetGcid(base.GetRootLogic());

        bool is_en_strong_tab = !(_pet_main_panel is PetZhRongMainPanel)
            || curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_jinglian_sel_tab";

        List<ChPet> my_cpets = null;

        if (ObjUtils.IsSelfRole(owner_gcid) && is_en_strong_tab)
        {
            my_cpets = _pet_ctrl.model.GetEnStrongChPets(false);
        }
        else
        {
            my_cpets = _pet_ctrl.model.GetHetiAndFightCPet(owner_gcid, false);
        }

        if (my_cpets.Count <= 0)
            return;

        // The first pet with a matching id is selected, announced and written back; if none
        // matches, nothing changes.
        foreach (ChPet cp in my_cpets)
        {
            if (cp.id != sel_id)
                continue;

            _pet_list_ui.SelectItemByData(cp, true, true);

            if (OnSelected != null)
            {
                OnSelected(cp);
            }

            // Scrolls to centre the pick only when more than four pets could push it out of view.
            if (my_cpets.Count > 4)
            {
                _pet_list_ui.MoveToFirstSelectedItem(true, false);
            }

            if (curTabId == "主界面标签/pet_main_intensify_tab" || curTabId == "主界面标签/pet_main_rune_tab" || curTabId == "主界面标签/pet_main_compound_tab"
                || curTabId == "主界面标签/pet_jinglian_sel_tab" || curTabId == "主界面标签/pet_main_sprite_tab")
            {
                (_pet_main_panel as PetZhRongMainPanel).cur_sel_pet = cp;
            }
            return;
        }
    }

    /// <summary>
    /// Adapter over two backends: a scrolling List when list_ui is set, otherwise fixed toggle
    /// slots under tg.
    /// </summary>
    private class MyUIList {
        public UnityEngine.UI.List list_ui;
        public ToggleGroup tg;

        #region 方法接口
        public void UpdateItems<T>(List<T> list, Action<UnityEngine.GameObject, T> UpdateUIHandler, int data_type = 0) {
            if (list_ui != null)
                list_ui.UpdateItems<T> (list, UpdateUIHandler, data_type);
            else
            {
                // Only slots 0 to 2 exist, and data_type is ignored. With 5 pets, slots 0 to 2 are
                // filled and the rest are dropped; with 1 pet, slots 1 and 2 are hidden.
                for (int i = 0; i <= 2; i++)
                {
                    GameObject go = tg.FindChild("pet_item_index_" + i, false, true);
                    go.SetActive(list.Count > i);
                    if (list.Count <= i)
                        continue;
                    UpdateUIHandler(go, list[i]);
                }
            }
        }
        public object GetFirstSelectedData() {
            if (list_ui != null)
                return list_ui.GetFirstSelectedData ();
            else 
            {
                // The data returned is what SetPetItemData stored on the toggle's object.
                Toggle tg_selected = tg.GetFirstSelected();
                if (tg_selected == null)
                    return null;

                return mygui_ext.GetData(tg_selected);
            }
        }
        public void SelectItemByData(object data, bool bSelect=true, bool clearOthers=true) {
            if (list_ui != null)
                list_ui.SelectItemByData (data, bSelect, clearOthers);
            else
            {
                // Selects by the slot name built from client_in_bar_id; bSelect and clearOthers
                // are ignored, and data must be a ChPet.
                ChPet chpet = data as ChPet;
                tg.SelectItemById ("pet_item_index_" + chpet.client_in_bar_id);
            }
        }
        /// <summary>
        /// Scrolling exists only in List mode.
        /// </summary>
        public void MoveToFirstSelectedItem(bool align_center, bool play_anim) {
            if (list_ui != null)
                list_ui.MoveToFirstSelectedItem (align_center, play_anim);
        }
        #endregion
    }
}
