/*
 * Shows a tooltip panel for a pet treasure ("baowu") item, which can come as a package entry, a
 * dressed-slot PetBaowuItem, or a bare EquipBase that Show wraps into a temporary package entry.
 * Show closes any open instance and sends items of sort 1030 to DaojuTipsPanel; otherwise it
 * builds a new panel with Param, gcid and the share flag. UpdateUI runs on show, and again on the
 * other-role model's update events while visible. It turns Param into cached ids, slot, pet and
 * ownership, then fills the icon, attribute, refine, activation and durability sections. It then
 * calls ShowFunction for the navigation buttons and UpdateDressedBaowuUI for the three dressed
 * slots. Click handlers read the fields that the last UpdateUI cached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;


using LongInt = System.Int64;
using uLong = System.UInt64;
using mygui2;
using UnityEngine;


public class PetEquipTipsPanel : MyPanel2
{
    /// <summary>
    /// UpdateUI only handles a ChItemPackage or a PetBaowuItem here; Show always stores one of
    /// these two.
    /// </summary>
    public object Param;
    /// <summary>
    /// These five fields are written by UpdateUI and read by ShowFunction and the click handlers,
    /// so the handlers act on whatever the last refresh computed.
    /// </summary>
    private int _equip_id;
    private int _ch_equip_id;
    private int _cpid;
    /// <summary>
    /// Bar slot found from the item's ch_equip_id. Values 0 to 2 are the three dressed slots that
    /// btn4_click and the strengthen button accept; at 3 or more, the tab switch also passes _cpid.
    /// </summary>
    private int _pos_id;
    private int _sort_id;
    /// <summary>
    /// Role that owns the item; the default 0 is what ObjUtils.IsSelfRole is asked about when no
    /// role is given.
    /// </summary>
    public ulong gcid;
    public bool is_show_share_btn; // 聊天进去的宠物展示界面没有分享按钮
    protected override void OnInit()
    {
        // Subscribing to these events lets data requested by ShowOtherPlayerBaowu refresh the
        // panel when it arrives; OnTerm removes the same handlers.
        PluginMM.other_role.model.OtherRoleUpdateEvent += OtherRoleUpdateEvent;
        PluginMM.other_role.model.OtherRoleChEquipUpdateEvent += OtherRoleChEquipUpdateEvent;
    }

    protected override void OnTerm()
    {
        PluginMM.other_role.model.OtherRoleUpdateEvent -= OtherRoleUpdateEvent;
        PluginMM.other_role.model.OtherRoleChEquipUpdateEvent -= OtherRoleChEquipUpdateEvent;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Hidden panels skip the refresh; OnShow calls this again once visible.
        if(!Visible)
        {
            return;
        }
        bool is_owned = false;
        ChPet chpet = null;
        if(Param is ChItemPackage) {
            // A package entry has no pet or slot. It counts as owned only when order_by > 0, so
            // the wrapper that Show builds with order_by -1 is not owned.
            _cpid = 0;
            _pos_id = 0;
            var item = Param as ChItemPackage;
            _equip_id = item.equip_id;
            _ch_equip_id = item.ch_equip_id;
            if(item.order_by > 0) {
                is_owned = true;
            }
        } else if(Param is PetBaowuItem) {
            var baowu_item = Param as PetBaowuItem;
            _equip_id = baowu_item.equip_id;
            // A negated ch_equip_id marks a display copy. For example, -57 becomes 57 for the
            // lookups, while is_owned below reads the sign and is false.
            _ch_equip_id = Mathf.Abs(baowu_item.ch_equip_id);
            _pos_id = PluginMM.petEquipControl.FindBarIdByChEquipID(_ch_equip_id, this.gcid);
            _cpid = PluginMM.pet.GetCPidByBarId(_pos_id, this.gcid);
            chpet = PluginMM.pet.model.GetPet(_cpid, this.gcid, true, false);
            is_owned = baowu_item.ch_equip_id > 0;
        }
        EquipBase equip_base = DB.EquipBaseMap[_equip_id];
        ChEquip chequip = PluginMM.equipControl.model.GetEquipInfo(
                _ch_equip_id, _equip_id, this.gcid);
        _sort_id = equip_base.equip_sort_id;
        // With no ChEquip found, there is no baowu data, so level is 0 and fight capacity shows 0.
        PetBaowu baowu = chequip != null ? chequip.pet_baowu : null;

        GameObject tips = base.FindChild("PetEquipInfoBox", false, true);
        GameObject equip_box = mygui_ext.FindChild(tips, "EquipBox", false, true);
        GameObject info_box = mygui_ext.FindChild(tips, "InfoBox", false, true);
        GameObject attrib_box = base.FindChild("AttribBox", false, true);
        // With no pet found, fate is checked against pet id 0.
        bool hasFate = PetEquipUtils.hasFate(_equip_id, (chpet != null) ? chpet.pet_id : 0);  // 是否激发缘分
        int level = baowu != null ? baowu.level : 0;

        // Only a dressed item is re-read from the model, to get its refine level (jl_lev); for
        // package entries this stays null, so the refine box is hidden and the icon gets refine 0.
        PetBaowuItem baowu_item2 = null;
        if(Param is PetBaowuItem) {
            baowu_item2 = PluginMM.petEquipControl.model.GetBaowuItemByChEId(
                    _ch_equip_id, equip_base, this.gcid);
        }

        equip_ext.SetEquipBoxGcid(equip_box, this.gcid);
        equip_ext.SetEquipBaowuBoxUI(equip_box, _equip_id, level, hasFate, false,
                baowu_item2 != null ? baowu_item2.jl_lev : 0);   // 当前装备的图标显示
        equip_ext.SetEquipTitle(base.FindChild("TitleBox", false, true), equip_base);
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(info_box, "Level", false, true), level.ToString());
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(info_box, "BarName", false, true),
                PetEquipUtils.GetEquipBarName(_sort_id));
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(info_box, "Yuanfen", false, true),
                PetEquipUtils.GetEquipYuanfenString(equip_base.id));
        mygui_ext.SetText(mygui_ext.FindChild(attrib_box, "FightCapacity", false, true),
                Lang.GetString("UI_PETEQUIP_FIGHT_CAPACITY",
                    new object[] { chequip != null ? chequip.fight_capacity : 0 }));

        // 显示基础属性
        var equip_intro_set = EquipUtils.FormatEffectStr(equip_base.base_effect_values, ",，", false, false, true);
        // UpdateItems builds one row per formatted effect string and calls SetAttribList on each.
        mygui_ext.FindChild<UnityEngine.UI.List>(attrib_box, "Name", false, true).UpdateItems(
                    equip_intro_set, 
                    SetAttribList,
                    0
                );

        // Enhancement bonuses depend on the current level, so a level-0 item shows its level-0
        // values.
        Hashtable strong_effects = PetEquipUtils.GetStrongValueByLevel(_equip_id, level);
        var strong_intro_set = EquipUtils.FormatEffectStr(strong_effects, ",，", false, false, true);
        mygui_ext.FindChild<UnityEngine.UI.List>(attrib_box, "StrongAttrib", false, true).UpdateItems(
                    strong_intro_set,
                    SetAttribList,
                    0
                );

        GameObject jinglian_box = mygui_ext.FindChild(attrib_box, "JingLianBox", false, true);
        // The refine box appears only for a positive refine level, and shows only the first
        // formatted string of that level's effects.
        if(baowu_item2 == null || baowu_item2.jl_lev <= 0)
        {
            jinglian_box.SetActive(false);
        }
        else
        {
            EquipJinglianBase jinglian_base = EquipUtils.GetJinglianBase(
                    equip_base.equip_sort_id, equip_base.prof, baowu_item2.jl_lev);
            var jinglian_intro_set = EquipUtils.FormatEffectStr(jinglian_base.jinglian_effect_values, ",，", false, false, true);
            jinglian_box.SetActive(true);
            mygui_ext.SetText(mygui_ext.FindChild(jinglian_box, "Text", false, true), jinglian_intro_set[0]);
        }

        GameObject jihuo_box = mygui_ext.FindChild(attrib_box, "JihuoBox", false, true);
        GameObject jihuo_list = mygui_ext.FindChild(jihuo_box, "List", false, true);
        List<string> jihuo_set = BaowuUtils.GetBaowuAddiEffectsIntroStr(equip_base, level);
        // A null or empty activation list hides the whole section rather than leaving an empty
        // frame.
        if(jihuo_set == null || jihuo_set.Count <= 0)
        {
            jihuo_box.SetActive(false);
        }
        else
        {
            jihuo_box.SetActive(true);
            jihuo_list.GetComponent<UnityEngine.UI.List>().UpdateItems(jihuo_set, SetJihuoItem, 0);
        }

        GameObject durable_bar = mygui_ext.FindChild(attrib_box, "WeaponDurableBarObj", false, true);
        // Feature 171 also gates the strengthen button in ShowFunction. Here the bar strength
        // entry is looked up by the key built from slot and sort id, and the bar is hidden when no
        // entry exists.
        if(!base.IsFuncOpen(171))
        {
            mygui_ext.SetActiveIfNeed(durable_bar, false);
        }
        else
        {
            mygui_ext.SetActiveIfNeed(durable_bar, true);
            ChItemStrong strong = PluginMM.equipBarControl.model.GetItemStrong(
                    PetEquipUtils.GetOrderByByEquipSort(_pos_id, _sort_id), this.gcid);
            if(strong != null)
            {
                EquipTipsContentUILogic.UpdateJewelBoxUI(durable_bar, strong, this.gcid);
            }
            else
            {
                mygui_ext.SetActiveIfNeed(durable_bar, false);
            }
        }

        ShowFunction(chpet);

        // The red dot for a better baowu in the package is managed only for the player's own
        // owned, dressed item.
        if(ObjUtils.IsSelfRole(this.gcid) && Param is PetBaowuItem && chequip != null && is_owned)
        {
            bool hasBetterBW = PluginMM.petEquipControl.CheckPackageHasBetterBW(DB.PetBaseMap[chpet.pet_id], Param as PetBaowuItem, _pos_id);
            qishiInfo qishi = PluginMM.qishi.model.GetQishiByCPid(chpet.id);
            // A pet whose qishi id is above opened_assist_troop_id never gets the dot, even when a
            // better baowu exists.
            if(qishi != null && qishi.qishiid > PluginMM.qishi.model.opened_assist_troop_id)
            {
                hasBetterBW = false;
            }
            if(hasBetterBW)
            {
                mygui2.UILogic.AddFlag("BarChaFenToBeatObj", mygui2.FlagType.RedDot, null, false, -14f, -19f);
            }
            else
            {
                mygui2.UILogic.RemoveFlag("BarChaFenToBeatObj");
            }
        }

        base.FindChild("BtnShare", false, true).SetActive(
                is_show_share_btn && ObjUtils.IsSelfRole(this.gcid) && is_owned);
        // The "dressed" marker needs both a dressed-slot item and ownership, so display copies
        // with negated ids don't show it.
        base.FindChild("DressedFlagObj", false, true).SetActive(Param is PetBaowuItem && is_owned);

        // The comparison with the currently dressed baowu is shown for package entries; otherwise
        // the section is hidden.
        if(Param is ChItemPackage || _ch_equip_id < 0)
        {
            base.SetActive("DressedInfoRoot", true);
            UpdateDressedBaowuUI(equip_base);  // 已佩戴宝物显示
        }
        else
        {
            base.SetActive("DressedInfoRoot", false);
        }
    }

    /// <summary>
    /// Renders the player's own three slots (0, 1, 2) for this item's sort id. Each slot shows
    /// either the dressed item's icon and level or an empty placeholder, which is the call with its
    /// fifth argument true. hasFate is reassigned in each dressed branch before use.
    /// </summary>
    private void UpdateDressedBaowuUI(EquipBase equip_base)
    {
        GameObject dressedBaowuBox = base.FindChild("DressedInfoBox", false, true);
        bool hasFate = false;
        // 攻1位置
        ChPet pet_1 = PluginMM.pet.model.GetChPetByBarId(0);
        GameObject fx_item1_box = mygui_ext.FindChild(dressedBaowuBox, "GongShiBaowuBox", false, true);
        PetBaowuItem baowu_item_1 = PluginMM.petEquipControl.model.GetBaowuItemByEquipSortId(
                equip_base.equip_sort_id, 0, 0);
        // Without a pet in slot 0, the whole comparison root is hidden and the other slots are not
        // drawn.
        if(pet_1 == null)
        {
            base.SetActive("DressedInfoRoot", false);
            return;
        }
        if(baowu_item_1 != null && baowu_item_1.ch_equip_id > 0) {
            hasFate = PetEquipUtils.hasFate(
                    baowu_item_1.equip_id, DB.PetBaseMap[pet_1.pet_id]);
            ChEquip chequip = PluginMM.equipControl.model.GetEquipInfo(
                    baowu_item_1.ch_equip_id, baowu_item_1.equip_id, 0);
            PetBaowu baowu_1 = chequip.pet_baowu;
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item1_box, baowu_item_1.equip_id, baowu_1 == null ? 0 : baowu_1.level, 
                    hasFate, false, 0);
        }
        else
        {
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item1_box, 0, 0, false, true, 0);
        }
        // 攻2位置
        GameObject fx_item2_box = mygui_ext.FindChild(dressedBaowuBox, "FangShiBaowuBox", false, true);
        PetBaowuItem baowu_item_2 = PluginMM.petEquipControl.model.GetBaowuItemByEquipSortId(
                equip_base.equip_sort_id, 1, 0);
        // Slot 1 is locked behind feature 62. While locked, it shows a placeholder plus the
        // not-got marker whether or not a baowu is there.
        if(!base.IsFuncOpen(62))
        {
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item2_box, 0, 0, false, true, 0);
            mygui_ext.SetActive(fx_item2_box, "BaowuNotGotObj", true, false);
        }
        else if(baowu_item_2 != null && baowu_item_2.ch_equip_id > 0) {
            ChPet pet_2 = PluginMM.pet.model.GetChPetByBarId(1);
            // Fate for slots 1 and 2 is false when that slot has no pet.
            hasFate = pet_2 != null && PetEquipUtils.hasFate(
                    baowu_item_2.equip_id , DB.PetBaseMap[pet_2.pet_id]);
            ChEquip chequip1 = PluginMM.equipControl.model.GetEquipInfo(
                    baowu_item_2.ch_equip_id, baowu_item_2.equip_id, 0);
            PetBaowu baowu_2 = chequip1.pet_baowu;
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item2_box, baowu_item_2.equip_id, baowu_2 == null ? 0 : baowu_2.level, hasFate, false, 0);
        }
        else
        {
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item2_box, 0, 0, false, true, 0);
        }
        // 守1位置
        GameObject fx_item3_box = mygui_ext.FindChild(dressedBaowuBox, "FangMingBaowuBox", false, true);
        PetBaowuItem baowu_item_3 = PluginMM.petEquipControl.model.GetBaowuItemByEquipSortId(
                equip_base.equip_sort_id, 2, 0);
        // Slot 2 uses the same locking as slot 1, but behind feature 63.
        if(!base.IsFuncOpen(63))
        {
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item3_box, 0, 0, false, true, 0);
            mygui_ext.SetActive(fx_item3_box, "BaowuNotGotObj", true, false);
        }
        else if(baowu_item_3 != null && baowu_item_3.ch_equip_id > 0) {
            ChPet pet_3 = PluginMM.pet.model.GetChPetByBarId(2);
            hasFate = pet_3 != null && PetEquipUtils.hasFate(
                    baowu_item_3.equip_id, DB.PetBaseMap[pet_3.pet_id]);
            ChEquip chequip_3 = PluginMM.equipControl.model.GetEquipInfo(
                    baowu_item_3.ch_equip_id, baowu_item_3.equip_id, 0);
            PetBaowu baowu_3 = chequip_3.pet_baowu;
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item3_box, baowu_item_3.equip_id, baowu_3 == null ? 0 : baowu_3.level, hasFate, false, 0);

        }
        else
        {
            equip_ext.SetEquipBaowuBoxUI(
                    fx_item3_box, 0, 0, false, true, 0);
        }
    }


    /// <summary>
    /// Row callback for the base and enhancement attribute lists.
    /// </summary>
    void SetAttribList(GameObject item, string attrib) {
        mygui_ext.SetTextAndActive(item, attrib);
    }

    /// <summary>
    /// Row callback for the activation-effect list.
    /// </summary>
    void SetJihuoItem(GameObject item, string yanfen_effect_str) {
        mygui_ext.SetTextAndActive(item, yanfen_effect_str);
    }

    private void ShowFunction(ChPet ch_pet)
    {
        // ch_pet = null 表示未穿戴宝物
        GameObject func_node = base.FindChild("FuncBox", false, true);
        GameObject btn_feed = mygui_ext.FindChild(func_node, "BtnGotoFeed", false, true);
        GameObject btn_equip = mygui_ext.FindChild(func_node, "BtnGotoZhuangbei", false, true);
        GameObject btn_dakong = mygui_ext.FindChild(func_node, "BtnGotoDakong", false, true);
        GameObject do_intensify = mygui_ext.FindChild(func_node, "BtnStrengthen", false, true);
        // Other players' items get no action buttons.
        if(!ObjUtils.IsSelfRole(this.gcid))
        {
            func_node.SetActive(false);
            return;
        }
        func_node.SetActive(true);
        // Only a package entry can be outside storage; a PetBaowuItem counts as stored and skips
        // this branch, so the cast below always sees a ChItemPackage.
        bool is_storage = Param is ChItemPackage ? (Param as ChItemPackage).is_storage : true;
        if(!is_storage)
        {
            ChItemPackage item = Param as ChItemPackage;
            // Outside storage, the feed button only carries a text (empty unless ch_equip_id > 0),
            // and every other action is hidden.
            mygui_ext.SetTextAndActive(btn_feed, item.ch_equip_id > 0 ?
                    Lang.GetString("UI_PETEQUIP_NO_WEAR_BAOWU_TO_INTESIFY") : "");
            btn_equip.SetActive(false);
            btn_dakong.SetActive(false);
            mygui_ext.SetActiveIfNeed(do_intensify, false);
            return;
        }
        // Stored package entries show no actions at all.
        if(Param is ChItemPackage)
        {
            func_node.SetActive(false);
            return;
        }
        var main_panel = PluginMM.petEquipControl.MainPanel as PetZhRongMainPanel;
        string cur_tab = main_panel.GetCurSelTabId();
        // Feed is offered only while the main panel is visible on its feed or equip tab.
        btn_feed.SetActive(main_panel.Visible && (cur_tab == "UI_PETEQUIP_FEED" || cur_tab == "UI_PETEQUIP_EQUIP"));
        mygui_ext.SetText(btn_feed, Lang.GetString("UI_PETEQUIP_GOTO_FEED"));
        mygui_ext.SetText(btn_equip, Lang.GetString("UI_PETEQUIP_GOTO_EQUIP"));
        btn_equip.SetActive(base.IsFuncOpen(14));
        EquipBase equip_base = DB.EquipBaseMap[_equip_id];
        mygui_ext.SetText(btn_dakong, Lang.GetString("UI_PETEQUIP_GOTO_DAKONG"));
        // Dakong needs quality 7 or higher and refinement to be open.
        btn_dakong.SetActive(equip_base.quality >= 7 && PluginMM.petEquipControl.IsOpenBaowuJinglian());

        // 宝物打造
        if(!(Param is PetBaowuItem) || _pos_id < 0 || _pos_id >= 3)
        {
            mygui_ext.SetActiveIfNeed(do_intensify, false);
        }
        else
        {
            mygui_ext.SetText(do_intensify, Lang.GetString("UI_PETEQUIP_GOTO_STRENGTHEN"));
            mygui_ext.SetActiveIfNeed(do_intensify, base.IsFuncOpen(171));
        }

        // With no pet found, the qishi check below has nothing to test, so the buttons set above
        // stay as they are.
        if(ch_pet == null)
        {
            return;
        }
        qishiInfo qishi = PluginMM.qishi.model.GetQishiByCPid(ch_pet.id);
        // A pet with no qishi counts as opened. Otherwise its qishi id must not exceed
        // opened_assist_troop_id, or the equip and dakong buttons are hidden.
        bool isQishiOpened = qishi == null ||
                qishi.qishiid <= PluginMM.qishi.model.opened_assist_troop_id;
        if(!isQishiOpened)
        {
            mygui_ext.SetActiveIfNeed(btn_equip, false);
            mygui_ext.SetActiveIfNeed(btn_dakong, false);
        }
    }

    /// <summary>
    /// Re-renders when another role's data arrives, for example after the requests in
    /// ShowOtherPlayerBaowu.
    /// </summary>
    private void OtherRoleUpdateEvent()
    {
        if(!Visible)
        {
            return;
        }
        UpdateUI();

    }

    /// <summary>
    /// Same refresh, triggered when another role's equipment data arrives.
    /// </summary>
    private void OtherRoleChEquipUpdateEvent()
    {
        if(!Visible)
        {
            return;
        }
        UpdateUI();
    }

    protected override void OnClick(string id)
    {
        // The four navigation buttons close the tips after acting; share keeps the panel open and
        // sends the cached ids.
        switch (id)
        {
            case "BtnGotoFeed":  // 前往培养
                btn1_click();
                PlayHide();
                break;
            case "BtnGotoZhuangbei":  // 前往装备
                btn2_click();
                PlayHide();
                break;
            case "BtnGotoDakong":  // 前往打孔
                btn3_click();
                PlayHide();
                break;
            case "BtnStrengthen":
                btn4_click();
                PlayHide();
                break;
            case "BtnShare":  // 分享
                PluginMM.packageControl.SendItemShare(
                        this._equip_id, this._ch_equip_id);
                break;
        }
    }

    private void btn1_click()
    {
        // A package entry first checks feature 44, with a tip, before opening the feed tab.
        if(Param is ChItemPackage) {
            if(!PluginMM.func_open.IsFuncOpenAndTip(44)) {
                return;
            }
            PluginMM.petEquipControl.ShowMainPanel("UI_PETEQUIP_FEED", "");
        } else if(Param is PetBaowuItem) {
            // For a dressed item, the main panel opens on the feed tab if it isn't shown; if it
            // is, the dress panel opens for the cached pet, slot and sort.
            if(!PluginMM.petEquipControl.MainPanel.IsShow)
            {
                PluginMM.petEquipControl.ShowMainPanel("UI_PETEQUIP_FEED", "");
            }
            else
            {
                BaowuDressPanel.ShowPanel(_cpid, _pos_id, _sort_id, Param as PetBaowuItem);
            }
        }
    }

    private void btn2_click()
    {
        if(Param is PetBaowuItem) {
            // Opens the main panel on the gongshi tab for this sort id, or switches tabs if it is
            // already visible. The pet id is passed only when the slot is 3 or more; otherwise 0.
            PetZhRongMainPanel pz_panel = PluginMM.petEquipControl.GetMainPanel();
            if(!pz_panel.Visible)
            {
                PluginMM.petEquipControl.ShowMainPanel(
                        "UI_BAOWU_TO_GONGSHI",
                        (Param as PetBaowuItem).equip_sort_id.ToString());
            }
            else
            { 
                pz_panel.SelectTab(
                        "UI_BAOWU_TO_GONGSHI",
                        (Param as PetBaowuItem).equip_sort_id.ToString(), 
                        _pos_id >= 3 ? _cpid : 0
                        );
            }
        }
    }

    private void btn3_click()
    {
        if(Param is PetBaowuItem) {
            // Same flow as btn2_click, but for the dakong tab.
            PetZhRongMainPanel pz_panel = PluginMM.petEquipControl.GetMainPanel();
            if(!pz_panel.Visible)
            {
                PluginMM.petEquipControl.ShowMainPanel(
                        "UI_BAOWU_TO_DAKONG",
                        (Param as PetBaowuItem).equip_sort_id.ToString());
            }
            else
            { 
                pz_panel.SelectTab(
                        "UI_BAOWU_TO_DAKONG",
                        (Param as PetBaowuItem).equip_sort_id.ToString(), 
                        _pos_id >= 3 ? _cpid : 0
                        );
            }
        } 
    }

    private void btn4_click()
    {
        if(!(Param is PetBaowuItem)) {
            return;
        }
        string tabkey = "UI_PETEQUIP_BAOWU_STRENGTHEN";
        // The tab follows the slot: 0 or any other value keeps the strengthen key, 1 selects
        // intensify, 2 selects clean-strength.
        if(_pos_id == 1) {
            tabkey = "UI_PETEQUIP_BAOWU_INTENSIFY";
        } else if(_pos_id == 2) {
            tabkey = "UI_BAOWU_CLEAN_STRENGTH";
        }
        int orderby = PetEquipUtils.GetOrderByByEquipSort(_pos_id, (Param as PetBaowuItem).equip_sort_id);
        PluginMM.equip_jewel_ctrl.ShowMainPanel(tabkey, orderby.ToString());
    }


    /// <summary>
    /// For another role, requests role info and the equipment first; the panel shows at once and
    /// refreshes through the update events when data arrives. The display copy carries a negated
    /// ch_equip_id, so it counts as not owned, and it has refine 0 and no share button.
    /// </summary>
    public static void ShowOtherPlayerBaowu(int ch_equip_id, int equip_id, ulong gcid) {
        bool self = ObjUtils.IsSelfRole(gcid);
        if(!self)
        {
            PluginMM.other_role.model.RequestRoleInfo(gcid, false);
            PluginMM.other_role.model.GetOtherChEquip(gcid, ch_equip_id, equip_id, true);
        }
        var equip_base = DB.EquipBaseMap[equip_id];
        PetBaowuItem baowu_item = new PetBaowuItem();
        baowu_item.ch_equip_id = -1 * ch_equip_id;
        baowu_item.equip_id = equip_id;
        baowu_item.jl_lev = 0;
        baowu_item.equip_sort_id = equip_base.equip_sort_id;
        Show(baowu_item, gcid, false);
    }


    public static void Show(object param, uLong gcid = 0, bool is_show_share = true)
    {
        // Hiding by name first keeps a single tips panel open at a time.
        mygui2.UIManager.HidePanel("PetEquipTipsPanel");
        // An EquipBase is wrapped into a package entry whose ch_equip_id is the negated equip id
        // and whose order_by is -1, so UpdateUI treats it as not owned. For example, equip 3001
        // gives ch_equip_id -3001 and stack 1.
        if(param is EquipBase) {
            EquipBase equip_base = param as EquipBase;
            if(CheckAndShowExpBWTips(equip_base.id, gcid))
            {
                return;
            }
            ChItemPackage tmp = new ChItemPackage();
            tmp.ch_equip_id = -1 * equip_base.id;
            tmp.equip_id = equip_base.id;
            tmp.max_stack_num = equip_base.stack_num;
            tmp.order_by = -1;
            tmp.stack_num = 1;
            param = tmp;
        }

        int equip_id = 0;
        if(param is ChItemPackage) {
            equip_id = (param as ChItemPackage).equip_id;
        }
        if(param is PetBaowuItem) {
            equip_id = (param as PetBaowuItem).equip_id;
        }
        // Package entries and dressed items whose sort is 1030 are also sent to the item tips
        // instead.
        if(equip_id > 0 && CheckAndShowExpBWTips(equip_id, gcid))
        {
            return;
        }

        PetEquipTipsPanel panel = new PetEquipTipsPanel();
        panel.is_show_share_btn = is_show_share;
        panel.Param = param;
        panel.gcid = gcid;
        panel.Show();
    }

    /// <summary>
    /// Returns true after opening DaojuTipsPanel for sort 1030, so the caller stops; any other sort
    /// returns false.
    /// </summary>
    private static bool CheckAndShowExpBWTips(int equip_id, uLong gcid)
    {
        bool tp = false;
        EquipBase equip_base = DB.EquipBaseMap[equip_id];
        if(equip_base.equip_sort_id == 1030)
        {
            DaojuTipsPanel.Show(equip_base, ObjUtils.IsSelfRole(gcid), null);
            tp = true;
        }
        return tp;
    }

}
