/*
 * Drives a tab that lists the Baowu slots of the pet chosen in the parent panel, lets the user
 * pick one, and shows its Jinglian attribute step with material and silver cost, or a tip or
 * full-level panel instead. OnInit subscribes five model handlers and OnTerm removes the same
 * five. Most handlers, and UpdateUI itself, return early while the tab is hidden. A refresh runs
 * UpdateUI, then UpdateBaowuItemsUI (fill the toggle list, pick a default selection, set red
 * dots), then UpdateBaowuJinglianUI, which reads the selection through GetCurSelBaowuCheid and
 * caches it in _cur_sel_baowu_item. UpdateConsumeUI stores the chosen material's ch_equip_id on
 * the cost EquipBox, and the NoBaowuJLDesc click reads it back to send the request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// Expects its parent logic to be both an IPetMPanel, which supplies the selected pet, and an
/// MPanelSelTab, which carries a requested sub-tab name.
/// </summary>
internal class BaowuJinglianLogic : UiLogicSelTab {

    PetEquipControl _pet_equip_ctrl;
    IPetMPanel _pet_main_panel;

    /// <summary>
    /// Last selected list entry, written only by GetCurSelBaowuCheid. OnClick and
    /// UpdateBaowuJinglianUI call that method first so the field matches the current toggle.
    /// </summary>
    PetBaowuItem _cur_sel_baowu_item;
    /// <summary>
    /// Material chosen in the picker panel. It is cleared on each OnShow and set by
    /// OnSelCailiaoEvent. UpdateConsumeUI uses it only when its equip_id is one of the ids the step
    /// accepts.
    /// </summary>
    EquipItem _now_sel_cl_equip_item;


    protected override void OnInit()
    {
        _pet_equip_ctrl = PluginMM.petEquipControl;
        // Each subscription here has a matching removal in OnTerm. Adding one without the other
        // leaves a handler attached to the shared model after the tab ends.
        PluginMM.petEquipControl.model.BaowuJinglianEvent += OnBaowuJinglianEvent;
        PluginMM.petEquipControl.model.OnPetEquipBarInit += OnPetEquipBarInit;
        PluginMM.petEquipControl.model.OnPetEquipBarUpdate += OnPetEqupBarUpdate;
        PluginMM.equipControl.model.OnOneChEquipUpdate += OnChEquipUpdate;
        PluginMM.pet.model.OnPetFightInfoUpdate += OnPetFightInfoUpdate;
    }

    protected override void OnTerm()
    {
        PluginMM.petEquipControl.model.BaowuJinglianEvent -= OnBaowuJinglianEvent;
        PluginMM.petEquipControl.model.OnPetEquipBarInit -= OnPetEquipBarInit;
        PluginMM.petEquipControl.model.OnPetEquipBarUpdate -= OnPetEqupBarUpdate;
        PluginMM.equipControl.model.OnOneChEquipUpdate -= OnChEquipUpdate;
        PluginMM.pet.model.OnPetFightInfoUpdate -= OnPetFightInfoUpdate;
    }


    protected override void OnShow()
    {
        // Reset before UpdateUI so that a material picked on an earlier visit does not override
        // the computed cost.
        _now_sel_cl_equip_item = null;
        // UpdateUI and every later refresh path read the selected pet from this cached parent, so
        // it must be set before UpdateUI runs.
        _pet_main_panel = this.GetParentLogic() as IPetMPanel;
        UpdateUI();
        var parent_logic = this.GetParentLogic() as MPanelSelTab;
        // An empty sel_sub_tab_name means no sub-tab was requested. Otherwise the parent is passed
        // to SelSubTab.
        var cur_baowu_jinglian_selTab = string.IsNullOrEmpty(parent_logic.sel_sub_tab_name);
        if(cur_baowu_jinglian_selTab){
            return;
        }
        SelSubTab(parent_logic);
    }



    protected override void OnClick(string id)
    {
        // NoBaowuJLDesc acts as the refine button. It sends the request when the materials
        // suffice, and otherwise opens an item-source view for whatever is short.
        if(id == "NoBaowuJLDesc"){
            // Called so that _cur_sel_baowu_item reflects the current toggle before its ids are
            // read below.
            GetCurSelBaowuCheid();
            var ch_equip = PluginMM.equipControl.model.GetEquipInfo(_cur_sel_baowu_item.ch_equip_id, _cur_sel_baowu_item.equip_id);
            var equip_base = DB.EquipBaseMap[ch_equip.equip_id];
            var bar_id = _pet_equip_ctrl.FindBarIdByChEquipID(_cur_sel_baowu_item.ch_equip_id);
            var baowu_item = _pet_equip_ctrl.model.GetBaowuItemByChEIdBarId(ch_equip.id, equip_base, bar_id);
            EquipJinglianBase equip_jinglian_base = null;
            // equip_jinglian_base is returned through out, and the else branches below read its
            // silver and need_equip_id.
            var is_enough = _pet_equip_ctrl.IsJinglianCailiaoEnough(equip_base, baowu_item, out equip_jinglian_base);
            if(is_enough){
                // The value read here is the ch_equip_id that UpdateConsumeUI stored on the cost
                // EquipBox.
                var bag_index = Convert.ToInt32(mygui_ext.GetData(FindChild("nextLevCostBg/CostEquip/EquipBox", false, true)));
                _pet_equip_ctrl.model.SendBaowuJinglian(bar_id, equip_base.equip_sort_id, bag_index);
            }else if(PluginMM.role.model.role.silver < equip_jinglian_base.silver){
                var equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_jinglian_base.need_equip_id, false);
                if(equip_num <= 1){
                    PluginMM.packageControl.ShowItemGet(equip_jinglian_base.need_equip_id);
                }else{
                    PluginMM.packageControl.ShowItemGet(89000002);
                }
            }else{
                // Silver suffices, so the missing part is the material.
                PluginMM.packageControl.ShowItemGet(equip_jinglian_base.need_equip_id);
            }
        } else if(id == "SelCailiaoBtn"){
            // Opens the material picker with the current cost slot and the EquipJinglianBase that
            // UpdateConsumeUI attached to this button. The choice comes back through
            // OnSelCailiaoEvent.
            var bag_index = Convert.ToInt32(mygui_ext.GetData(FindChild("nextLevCostBg/CostEquip/EquipBox", false, true)));
            var equip_jinglian_base = mygui_ext.GetData(_cur_sender) as EquipJinglianBase;
            _pet_equip_ctrl.ShowBWJinglianCLSelPanel(bag_index,equip_jinglian_base,OnSelCailiaoEvent);
        }
    }



    protected override void OnChange(string id)
    {
        if(id == "BaowuList")
        {
            // A change that leaves nothing selected is ignored, so the detail view keeps its last
            // content.
            var tog = (_cur_sender as ToggleGroup).GetFirstSelected();
            if(tog == null)
            {
                return;
            }
            UpdateBaowuJinglianUI();
        }

    }




    protected override void OnHide()
    {
    }




    public void OnSelectedCPet(ChPet cpet)
    {
        // Rebuilds the whole tab. The picked material in _now_sel_cl_equip_item is not cleared
        // here.
        UpdateUI();
    }




    void OnBaowuJinglianEvent(int bar_id, int equip_sort_id)
    {
        // Only shows a success tip and changes no view state.
        BaseMM.notice.ShowTip(Lang.GetString("sys.BaowuJinglianOk"),false,false);
    }




    void OnChEquipUpdate(ChEquip ch_equip)
    {
        if(!base.Visible){
            return;
        }
        // Updates to non-Baowu equipment are ignored. A Baowu update rebuilds both the list and
        // the detail view.
        var is_baowu = EquipUtils.IsBaowu(ch_equip.equip_id);
        if(is_baowu)
        {
            UpdateBaowuItemsUI(true);
            UpdateBaowuJinglianUI();
        }
    }




    void OnPetEqupBarUpdate(int pet_equip_bar_id, int equip_sort_id)
    {
        if(!base.Visible){
            return;
        }
        // The bar and sort ids are not used to narrow the refresh; the whole list and detail view
        // are rebuilt.
        UpdateBaowuItemsUI(false);
        UpdateBaowuJinglianUI();
    }




    void OnPetEquipBarInit()
    {
        if(!base.Visible){
            return;
        }
        UpdateBaowuItemsUI(false);
        UpdateBaowuJinglianUI();
    }




    void OnPetFightInfoUpdate()
    {
        UpdateUI();
    }




    /// <summary>
    /// Callback from the material picker. It is ignored while the tab is hidden; otherwise it
    /// stores the pick and rebuilds the tab so UpdateConsumeUI can use it.
    /// </summary>
    public void OnSelCailiaoEvent(EquipItem equip_item)
    {
        if(!base.Visible){
            return;
        }
        _now_sel_cl_equip_item = equip_item;
        UpdateUI();
    }




    /// <summary>
    /// Selects the toggle named for the requested sort id, so "5" selects BaowuJLToggle5. This
    /// happens only when the selected pet's bar has data containing that sort id; otherwise nothing
    /// changes. A non-numeric sel_sub_id makes Convert.ToInt32 throw.
    /// </summary>
    public override void OnSelSubTab(string sel_sub_id)
    {
        if(!base.Visible){
            return;
        }
        var ch_pet = _pet_main_panel.GetSelectedCPid();
        var bar_id = PluginMM.pet.GetBarId(ch_pet);
        var isdatenull = !PluginMM.petEquipControl.model.PetEquipDic.ContainsKey(bar_id);
        if(isdatenull){
            return;
        }
        var dic_data=PluginMM.petEquipControl.model.PetEquipDic[bar_id];
        var equip_sort_id =Convert.ToInt32(sel_sub_id);
        var isnodata = !dic_data.ContainsKey(equip_sort_id);
        if(isnodata){
            return;
        }
        FindChild<ToggleGroup>("BaowuList", false, true).SelectItemById("BaowuJLToggle" + equip_sort_id.ToString());
        UpdateBaowuJinglianUI();
    }




    /// <summary>
    /// Hides every child, then shows the list and detail view only for a selected pet whose id is
    /// above zero. Without such a pet, BaowuPartPanel is shown only when GetHetiAndFightCPet
    /// returns an empty list, and the tab stays empty otherwise.
    /// </summary>
    void UpdateUI()
    {
        bool b = base.Visible;
        if(!b){
            return;
        }
        var fightcPet = _pet_main_panel.GetSelectedChPet();
        // All children are reset first, and each later branch reactivates only what it needs.
        mygui_ext.SetChildsActive(base.gameObject, false);
        b = fightcPet == null ? false : fightcPet.id > 0;
        if (b) {
            UpdateBaowuItemsUI();
            UpdateBaowuJinglianUI();
            mygui_ext.SetText(FindChild("NoBaowuJLDesc"), Lang.GetString("UiNone_AddFightPetTips_1196"));
            return;
        }

        var hetiFightCPets = PluginMM.pet.model.GetHetiAndFightCPet();
        var isNone = hetiFightCPets.Count == 0;
        if(isNone){
            FindChild("BaowuPartPanel").SetActive(true);
        }
    }



    /// <summary>
    /// Fills BaowuList from the selected pet's bar. A missing pet maps to bar id -1, which hides
    /// the list. After filling, it picks a selection and then refreshes the red dots, in that
    /// order.
    /// </summary>
    void UpdateBaowuItemsUI(bool is_reserve_sel=false)
    {
        GameObject BaowuList = FindChild("BaowuList", false, true);
        BaowuList.SetActive(true);
        var cpet = _pet_main_panel.GetSelectedChPet();
        var bar_id = cpet == null ? -1 : cpet.client_in_bar_id;
        if(bar_id == -1)
        {
            BaowuList.SetActive(false);
            return;
        }
        BaowuList.SetActive(true);
        List<PetBaowuItem> baowu_items = PluginMM.petEquipControl.model.FindPetEquipBarList(bar_id);
        BaowuList.GetComponent<List>().UpdateItems<PetBaowuItem>(baowu_items, SetBaowuItemData);
        CheckAndResetSelBaowu();
        AddDelRedFlag(baowu_items);
    }



    /// <summary>
    /// Item builder for the list. It turns the toggle off and names it BaowuJLToggle plus
    /// equip_sort_id; OnSelSubTab and the red-dot keys rely on that name. A slot with ch_equip_id
    /// of 0 or less gets the empty Baowu box.
    /// </summary>
    void SetBaowuItemData(GameObject go_baowu_item, PetBaowuItem baowu_item_data)
    {
        (go_baowu_item.GetComponent<Toggle>()).isOn = false;
        mygui_ext.SetData(go_baowu_item, baowu_item_data);
        var flag = mygui_ext.FindChild(go_baowu_item, "JinglianFlag", false, true);
        flag.SetActive(false);
        go_baowu_item.name = "BaowuJLToggle" + baowu_item_data.equip_sort_id.ToString();

        var ch_equip_id = baowu_item_data.ch_equip_id;
        var has_ch_equip = ch_equip_id > 0;
        if(!has_ch_equip){
            equip_ext.SetEquipBaowuBoxUI(go_baowu_item, 0, 0, false, true, 0);
            return;
        }

        var petequipdata = PluginMM.equipControl.model.GetEquipInfo(ch_equip_id, baowu_item_data.equip_id);
        var equip_bar = false;
        var ch_pet = _pet_main_panel.GetSelectedChPet();
        var no_pet = ch_pet == null || ch_pet.id <= 0;
        if(!no_pet)
        {
            var petbase = DB.PetBaseMap[ch_pet.pet_id];
            // equip_bar is true only when a pet is selected and hasFate holds for this equip
            // against the pet's base data.
            equip_bar = PetEquipUtils.hasFate(baowu_item_data.equip_id,petbase);
        }
        // Both levels fall back to 0 when the equip has no pet_baowu data or no bar item is found.
        var baowu_lev = petequipdata.pet_baowu != null ? petequipdata.pet_baowu.level : 0;
        var baowuItem = PluginMM.petEquipControl.model.GetBaowuItemByChEIdBarId(ch_equip_id, baowu_item_data.equip_id, ch_pet.client_in_bar_id);
        var jlLev = baowuItem != null ? baowuItem.jl_lev : 0;
        equip_ext.SetEquipBaowuBoxUI(go_baowu_item, baowu_item_data.equip_id, baowu_lev, equip_bar, true, jlLev);
    }



    /// <summary>
    /// Each red dot is keyed by its toggle name. Empty slots lose their dot. A filled slot shows
    /// one only when its quality is 7 or higher and IsHasJinglianRedFlagByBaowu agrees. UpdateFlags
    /// then applies all changes together.
    /// </summary>
    void AddDelRedFlag(List<PetBaowuItem> baowu_items)
    {
        var dic_equip_base = DB.EquipBaseMap;
        foreach (var item in baowu_items)
        {
            var menu_key = "BaowuJLToggle" + item.equip_sort_id;
            var is_no_item = item.equip_id <= 0 || item.ch_equip_id <= 0;
            if(is_no_item){
                UILogic.RemoveFlag(menu_key);
                continue;
            }
            var equip_base = dic_equip_base[item.equip_id];
            var b = false;
            if(equip_base.quality >= 7)
                b = _pet_equip_ctrl.IsHasJinglianRedFlagByBaowu(equip_base, item);

            if(b)
                UILogic.AddFlag(menu_key, FlagType.RedDot, null, false, -0.67f, -2.86f);
            else
                UILogic.RemoveFlag(menu_key);
        }
        UpdateFlags();
    }



    /// <summary>
    /// Keeps the current selection if it is a filled slot of quality 7 or more; otherwise it
    /// selects the first filled slot of that quality. Failing that, it selects the last filled slot
    /// of lower quality, and with no filled slot it leaves the selection alone. For example,
    /// [empty, q5, q8] with nothing selected picks q8, and [q5, q6] picks q6.
    /// </summary>
    void CheckAndResetSelBaowu()
    {
        List list = FindChild<List>("BaowuList", false, true);

        var cur_equip = list.GetFirstSelectedData() as PetBaowuItem;
        var cur_equip_id = cur_equip == null ? 0 : cur_equip.equip_id;
        EquipBase cur_equip_base = null;
        if(cur_equip_id > 0){
            cur_equip_base = DB.EquipBaseMap[cur_equip_id];
        }

        PetBaowuItem low_quality_baowu = null;
        var is_cur_valid = cur_equip != null && cur_equip.ch_equip_id != 0 && cur_equip.equip_id != 0 && (cur_equip_base == null || cur_equip_base.quality >= 7);
        if(!is_cur_valid){
            for (int i = 0; i < list.ItemCount; i++)
            {
                var baowu_item = mygui_ext.GetData(list.GetItem(i)) as PetBaowuItem;
                var is_miss_baowu = baowu_item.ch_equip_id <= 0 || baowu_item.equip_id <= 0;
                if(is_miss_baowu){
                    continue;
                }
                var equip_base = DB.EquipBaseMap[baowu_item.equip_id];
                if(equip_base.quality < 7){
                    low_quality_baowu = baowu_item;
                    continue;
                }
                list.SelectItemByData(baowu_item, true, true);
                return;
            }
        }

        if(low_quality_baowu == null){
            return;
        }
        list.SelectItemByData(low_quality_baowu, true, true);
    }



    /// <summary>
    /// Chooses one of five views for the selected slot. NoJLReinForce shows when nothing is
    /// selected, and a tip shows when quality is below 7. The attribute and cost content shows
    /// while jl_lev is under GetBWJinglianMaxLev. A second tip shows from that level up to
    /// GetBWJinglianFullLev, and the full-level panel shows at or above it.
    /// </summary>
    void UpdateBaowuJinglianUI()
    {
        var is_baowu_toggle_on = base.Visible;
        if(!is_baowu_toggle_on){
            return;
        }

        // Undoes any earlier full-level view first, because the branches below assume the content
        // is visible.
        HideFullLevShowContentlUI();

        GameObject go_content = FindChild("Pre_JLTipContent", false, true);
        go_content.SetActive(true);
        FindChild("BaowuJinglianBg", false, true).SetActive(true);
        GameObject go_no_reinforce = FindChild("NoJLReinForce", false, true);
        GameObject go_tips = FindChild("BWJLTipsText", false, true);
        go_tips.SetActive(false);
        go_no_reinforce.SetActive(false);

        var cheid = GetCurSelBaowuCheid();
        var selected = cheid > 0;
        if(!selected){
            go_content.SetActive(false);
            go_no_reinforce.SetActive(true);
            return;
        }

        var cPet = _pet_main_panel.GetSelectedChPet();
        var equip_infodata = PluginMM.equipControl.model.GetEquipInfo(_cur_sel_baowu_item.ch_equip_id, _cur_sel_baowu_item.equip_id);
        var equip_base = DB.EquipBaseMap[equip_infodata.equip_id];
        // baowuItem may be null, and every later check treats a null as Jinglian level 0.
        var baowuItem = PluginMM.petEquipControl.model.GetBaowuItemByChEIdBarId(_cur_sel_baowu_item.ch_equip_id, equip_base, cPet.client_in_bar_id, 0);

        if(equip_base.quality < 7){
            go_content.SetActive(false);
            mygui_ext.SetTextAndActive(go_tips, Lang.GetString("UiTip_PetFightBWJinglian"));
            return;
        }

        var can_jinglian = baowuItem == null || baowuItem.jl_lev < EquipUtils.GetBWJinglianMaxLev(equip_base.equip_sort_id, equip_base.quality);
        if(can_jinglian){
            go_content.SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(go_content, "BaowuNameText", false, true), equip_base.title);
            equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild<Text>(go_content, "BaowuQualityText", false, true), equip_base.quality);
            UpdateJinglianAttribsUI(go_content, equip_base, baowuItem);
            UpdateConsumeUI(go_content, equip_base, baowuItem);
            return;
        }

        var is_any_level_max = baowuItem.jl_lev >= EquipUtils.GetBWJinglianFullLev(equip_base.equip_sort_id);
        if(!is_any_level_max){
            go_content.SetActive(false);
            mygui_ext.SetTextAndActive(go_tips, Lang.GetString("UiTip_HadNoBWSelectTip"));
            return;
        }

        UpdateFullLevelUI();
    }



    void UpdateFullLevelUI()
    {
        FindChild("FullLevelPanel").SetActive(true);
        FindChild("Pre_JLTipContent").SetActive(false);
    }



    void HideFullLevShowContentlUI()
    {
        var go_lev_full = FindChild("FullLevelPanel", false, true);
        var is_show_full_level = go_lev_full.IsActive();
        if(is_show_full_level)
        {
            go_lev_full.SetActive(false);
        }
        FindChild("Pre_JLTipContent", false, true).SetActive(true);
    }



    /// <summary>
    /// Builds the current and next lines from the first entry of jinglian_effect_values only. At
    /// level 0 the current line shows the next level's attribute name with +0; otherwise it shows
    /// the current level's name and value. For example, with jl_lev 2, level 2 holding {atk: 30}
    /// and level 3 holding {atk: 45}, the current line is the ui_str.Lev text for 2, then
    /// attrib_name.atk, then " +30", and the next line is "3 45".
    /// </summary>
    void UpdateJinglianAttribsUI(GameObject go_content, EquipBase bw_equip_base, PetBaowuItem baowu_item)
    {
        var jl_lev = baowu_item != null ? baowu_item.jl_lev : 0;
        EquipJinglianBase preLev_data = EquipUtils.GetJinglianBase(bw_equip_base.equip_sort_id, bw_equip_base.prof, jl_lev);
        EquipJinglianBase curLev_data = EquipUtils.GetJinglianBase(bw_equip_base.equip_sort_id, bw_equip_base.prof, jl_lev + 1);

        var strAttrib = "";
        if(jl_lev <= 0){
            foreach (DictionaryEntry entry in curLev_data.jinglian_effect_values)
            {
                strAttrib = Lang.GetString("attrib_name." + Convert.ToString(entry.Key)) + " +0";
                break;
            }
        }else{
            foreach (DictionaryEntry entry in preLev_data.jinglian_effect_values)
            {
                strAttrib = Lang.GetString("attrib_name." + Convert.ToString(entry.Key)) + " +" + Convert.ToInt32(entry.Value);
                break;
            }
        }
        var strCur = Lang.GetString("ui_str.Lev", jl_lev) + " " + strAttrib;

        var next_value = 0;
        foreach (DictionaryEntry entry in curLev_data.jinglian_effect_values)
        {
            next_value = Convert.ToInt32(entry.Value);
            break;
        }
        var strNext = (jl_lev + 1) + " " + next_value;

        var go_attrib = mygui_ext.FindChild(go_content, "AttribBg", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(go_attrib, "CurAttribText", false, true), strCur);
        mygui_ext.SetText(mygui_ext.FindChild(go_attrib, "NextAttribText", false, true), strNext);
    }



    /// <summary>
    /// Picks the material to show and send, trying four sources in order. First is the picker's
    /// choice, if its equip_id is need_equip_id or in need_other_equip_ids and it is still in the
    /// bag. Next are copies of the refined Baowu's own id, if that id is accepted. Then
    /// need_equip_id, if any copy is held. Last is the first alternative id with a copy. A
    /// ch_equip_id of 0 means no material was found.
    /// </summary>
    void UpdateConsumeUI(GameObject go_content, EquipBase bw_equip_base, PetBaowuItem baowu_item)
    {
        var curLevData = EquipUtils.GetJinglianBase(bw_equip_base.equip_sort_id, bw_equip_base.prof, (baowu_item != null ? baowu_item.jl_lev : 0) + 1);
        var goBg = mygui_ext.FindChild(go_content, "nextLevCostBg", false, true);
        var nextCostEquip = mygui_ext.FindChild(goBg, "CostEquip", false, true);
        var nextCostMoney = mygui_ext.FindChild(goBg, "consumeMoney", false, true);
        var package_model = PluginMM.packageControl.model;

        var cost_equip_id = curLevData.need_equip_id;
        var numByEquip = package_model.GetEquipNumberByID(curLevData.need_equip_id, false);
        var need_equip_in_bag_num = numByEquip;
        var cost_ch_equip_id = 0;
        // has_other_need_stuff decides whether SelCailiaoBtn is shown. It becomes true when more
        // than one accepted copy exists, so there is a real choice to make.
        var has_other_need_stuff = numByEquip > 1;
        var need_other_equip_ids = curLevData.need_other_equip_ids;

        var is_sel_cailiao_ok = _now_sel_cl_equip_item != null
            && (_now_sel_cl_equip_item.equip_id == cost_equip_id
                || (need_other_equip_ids != null && ArrayUtils.Contains(need_other_equip_ids, _now_sel_cl_equip_item.equip_id)));
        if(is_sel_cailiao_ok){
            var bag_equip = package_model.GetItemByChEid(_now_sel_cl_equip_item.ch_equip_id);
            // Falls back to any bag stack with the same equip_id when the exact picked item is
            // gone or its stack is empty.
            if(bag_equip == null || bag_equip.stack_num == 0)
                bag_equip = package_model.GetItemByEquipid(_now_sel_cl_equip_item.equip_id);
            if(bag_equip != null && bag_equip.stack_num > 0){
                cost_equip_id = bag_equip.equip_id;
                cost_ch_equip_id = bag_equip.ch_equip_id;
                numByEquip = package_model.GetEquipNumberByID(cost_equip_id, false);
            }
        }

        if(cost_ch_equip_id == 0){
            var baowu_equip_id = baowu_item != null ? baowu_item.equip_id : _cur_sel_baowu_item.equip_id;
            var can_use_same_baowu = baowu_equip_id == cost_equip_id
                || (need_other_equip_ids != null && ArrayUtils.Contains(need_other_equip_ids, baowu_equip_id));
            if(can_use_same_baowu){
                var same_baowu_num = package_model.GetEquipNumberByID(baowu_equip_id, false);
                if(same_baowu_num > 0){
                    numByEquip = same_baowu_num;
                    // For example, when need_equip_id differs from the Baowu id and the bag holds
                    // one Baowu copy and one need_equip_id copy, there are two candidates, so the
                    // picker button is enabled.
                    if(numByEquip > 1 || (cost_equip_id != baowu_equip_id && need_equip_in_bag_num > 0))
                        has_other_need_stuff = true;
                    cost_equip_id = baowu_equip_id;
                    cost_ch_equip_id = package_model.GetItemByEquipid(baowu_equip_id).ch_equip_id;
                }
            }
        }

        if(cost_ch_equip_id == 0){
            // Reached only with no candidate yet. need_equip_id is used when it is held, and the
            // alternative ids are searched only when it is not held and alternatives exist.
            if(numByEquip > 0 || need_other_equip_ids == null || need_other_equip_ids.Length <= 0){
                if(numByEquip > 0)
                    cost_ch_equip_id = package_model.GetItemByEquipid(cost_equip_id).ch_equip_id;
            }else{
                for (int i = 0; i < need_other_equip_ids.Length; i++)
                {
                    var id = need_other_equip_ids[i];
                    numByEquip = package_model.GetEquipNumberByID(id, false);
                    if(numByEquip < 1)
                        continue;
                    cost_equip_id = id;
                    cost_ch_equip_id = package_model.GetItemByEquipid(id).ch_equip_id;
                    break;
                }
            }
        }

        var go_cost_equip_box = mygui_ext.FindChild(nextCostEquip, "EquipBox", false, true);
        equip_ext.SetEquipBoxUI(go_cost_equip_box, cost_equip_id, 1L, 0, 2, true, false, true, -1);
        mygui_ext.SetData(go_cost_equip_box, cost_ch_equip_id);

        var strNextNeedEquipNumText = numByEquip.ToString();
        // The count turns red below one, and "/1" shows that each step needs one copy; with 0
        // copies it reads a red 0 followed by /1.
        if(numByEquip < 1)
        {
            strNextNeedEquipNumText = HtmlUtils.SetColor(numByEquip.ToString(), TextStyleId.STYLE_RED);
        }
        strNextNeedEquipNumText = strNextNeedEquipNumText + "/1";
        mygui_ext.SetText(mygui_ext.FindChild(nextCostEquip, "num", false, true), strNextNeedEquipNumText);

        var cur_silver_num = PluginMM.role.model.role.silver;
        var need_silver_num = curLevData.silver;
        var strCurSilver = cur_silver_num.ToString();
        // Current silver is shown against the step's cost and turns red when it falls short.
        if(cur_silver_num < need_silver_num)
        {
            strCurSilver = HtmlUtils.SetColor(cur_silver_num.ToString(), TextStyleId.STYLE_RED);
        }
        var strNextNeedMoneyText = strCurSilver + "/" + need_silver_num;
        mygui_ext.SetText(mygui_ext.FindChild(nextCostMoney, "num", false, true), strNextNeedMoneyText);
        equip_ext.SetEquipBoxUI(mygui_ext.FindChild(nextCostMoney, "EquipBox", false, true), 21011501, 1L, 0, 2, true, false, true, -1);

        // Counts need_equip_id copies plus all alternatives, and a total above one also enables
        // the picker. For example, one need_equip_id copy and one alternative copy give 2.
        if(!has_other_need_stuff && need_other_equip_ids != null && need_other_equip_ids.Length > 0){
            var total_num = need_equip_in_bag_num;
            for (int i = 0; i < need_other_equip_ids.Length; i++)
            {
                total_num += package_model.GetEquipNumberByID(need_other_equip_ids[i], false);
                if(total_num > 1){
                    has_other_need_stuff = true;
                    break;
                }
            }
        }

        var go_sel_cailiao = mygui_ext.FindChild(goBg, "SelCailiaoBtn", false, true);
        if(has_other_need_stuff){
            // The button carries curLevData so that OnClick can pass it to the picker.
            mygui_ext.SetData(go_sel_cailiao, curLevData);
        }
        go_sel_cailiao.SetActive(has_other_need_stuff);
    }



    /// <summary>
    /// Returns the selected slot's ch_equip_id, or 0 when nothing is selected. A selection is
    /// cached in _cur_sel_baowu_item; with no selection, the cache keeps the previous value.
    /// </summary>
    int GetCurSelBaowuCheid()
    {
        var toggleGroup = FindChild<ToggleGroup>("BaowuList", false, true);
        var selectedGameobject = toggleGroup.GetFirstSelected();
        var has_select = selectedGameobject != null;
        if(!has_select){
            return 0;
        }
        var baowu_item = mygui_ext.GetData(selectedGameobject) as PetBaowuItem;
        _cur_sel_baowu_item = baowu_item;
        return _cur_sel_baowu_item.ch_equip_id;
    }



}
