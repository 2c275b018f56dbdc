/*
 * Shows the currently selected pet's basic information: its 3D model or card image, fight
 * capacity, four attribute lines, its yuanfen bonuses and a set of action buttons. Which buttons
 * appear depends on the parent panel's runtime type and on whether the viewed role is the player's
 * own. OnInit creates the appearance room and subscribes to model events, and OnTerm undoes both.
 * OnShow and every event handler pick up the pet, usually through GetCurSelPet reading it from the
 * parent, and pass it to ShowPet, which rebuilds the whole view. _cur_sel_cpet is the shared
 * state: ShowPet and GetCurSelPet write it and OnClick reads it, and GetCurSelPet and ShowPet cast
 * the parent to IPetMPanel, so SetParentPanel has to run first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;
using entity;

public partial class PetBasicInfoUILogic : UILogic
{
    /// <summary>
    /// Last pet shown or fetched from the parent; OnClick takes its id and client_in_bar_id from
    /// here.
    /// </summary>
    private ChPet _cur_sel_cpet;
    /// <summary>
    /// Held as object; runtime type checks against it decide where the pet comes from and which
    /// buttons are shown.
    /// </summary>
    private object _parent_panel = null;
    private GuiAppearRoom _pet_room;
    private PetEquipBarLogic _equip_bar;

    /// <summary>
    /// Besides storing the parent, passes the parent and this logic on to the equip bar.
    /// </summary>
    public void SetParentPanel(object mpanel)
    {
        _parent_panel = mpanel;
        _equip_bar.SetParent(_parent_panel,this);
    }
    protected override void OnInit()
    {
        // The room renders into img_appear and takes drag input from rimg_appear; OnTerm destroys
        // it.
        _pet_room = CustomRoom.CreateRoom<GuiAppearRoom>(ResPath.AppearRoom);
        _pet_room.SetImage(FindChild<RawImage>("img_appear", false, true));
        _pet_room.SetTouchArea(FindChild("rimg_appear", false, true));
        _pet_room.ViewType = AppearViewType.All;
        _pet_room.RotateY = 0f;
        // Every subscription here has a matching removal in OnTerm, so any handler added here also
        // needs removing there.
        PluginMM.pet.model.OnPetUpdate += OnPetInfoUpdate;
        PluginMM.role.model.RoleLevelUpEvent += RoleLevelUpEvent;
        PluginMM.pet.model.OnPetFightInfoUpdate += OnPetFightInfoUpdate;
        PluginMM.petEquipControl.model.OnPetEquipBarInit += OnPetEquipBarInit;
        PluginMM.petEquipControl.model.OnPetEquipBarUpdate += OnPetEqupBarUpdate;
    }

    protected override void OnShow()
    {
        // The select-player button is hidden only when the parent is PetMainPanel.
        SetActive(RES_ID.BTN_SELPLAYER, !(_parent_panel is PetMainPanel));

        // A SingePetInfoPanel parent supplies its pet through CurShowCPet; other parents go
        // through GetCurSelPet.
        if (_parent_panel is SingePetInfoPanel)
        {
            if ((_parent_panel as SingePetInfoPanel).CurShowCPet == null)
            {
                return;
            }
            ShowPet((_parent_panel as SingePetInfoPanel).CurShowCPet);
        }
        else
        {
            // With no pet selected nothing is redrawn, and the previous content stays on screen.
            if (GetCurSelPet() == null)
            {
                return;
            }
            ShowPet(_cur_sel_cpet);
        }
    }

    protected override void OnTerm()
    {
        PluginMM.pet.model.OnPetFightInfoUpdate -= OnPetFightInfoUpdate;
        PluginMM.petEquipControl.model.OnPetEquipBarInit -= OnPetEquipBarInit;
        PluginMM.petEquipControl.model.OnPetEquipBarUpdate -= OnPetEqupBarUpdate;
        PluginMM.pet.model.OnPetUpdate -= OnPetInfoUpdate;
        PluginMM.role.model.RoleLevelUpEvent -= RoleLevelUpEvent;
        // Relies on the room's truth test, so an absent room skips the Destroy call.
        if (!_pet_room)
        {
            return;
        }

        _pet_room.Destroy();
        _pet_room = null;
    }

    private void OnPetInfoUpdate(ChPet cpet)
    {
        // Redraws only while visible and only when the updated pet is the selected one (compared
        // with ==); updates to any other pet are ignored.
        bool pet_not_change = base.Visible && GetCurSelPet() == cpet;
        if (pet_not_change)
        {
            ShowPet(cpet);
        }
    }

    public void OnSelectedCPet(ChPet cpet)
    {
        // Resets the model rotation so the newly selected pet starts facing front.
        if (_pet_room != null)
        {
            _pet_room.RotateY = 0f;
        }

        // gcid identifies the role whose pets are shown; pets with an id of 0 or below are not
        // requested from the model, but ShowPet still runs straight away with the data already at
        // hand.
        ulong gcid = ObjUtils.GetGcid(GetRootLogic());
        if (cpet != null && cpet.id > 0)
        {
            PluginMM.pet.model.GetPet(cpet.id, gcid, true, false);
        }

        ShowPet(cpet);
    }

    /// <summary>
    /// Both arguments are ignored; any change to the equip bar triggers a full redraw of the
    /// selected pet.
    /// </summary>
    public void OnPetEqupBarUpdate(int pet_equip_bar_id, int equip_sort_id)
    {
        ShowPet(GetCurSelPet());                
    }

    public void OnPetEquipBarInit()
    {
        ShowPet(GetCurSelPet());                        
    }

    private void OnPetFightInfoUpdate()
    {
        ShowPet(GetCurSelPet());
    }

    private void RoleLevelUpEvent()
    {
        // Level-ups while hidden are skipped; the next OnShow redraws anyway.
        if (!Visible)
        {
            return;
        }

        ShowPet(GetCurSelPet());
    }

    /// <summary>
    /// 显示已经确定的宠物
    /// </summary>
    /// <param name="cpet"></param>
    public void ShowPet(ChPet cpet)
    {
        // Returns before _cur_sel_cpet is written, so calls made while hidden or with null leave
        // the stored pet unchanged.
        if (!Visible || cpet == null)
        {
            return;
        }

        _cur_sel_cpet = cpet;

        // The two lookups passing false as the last argument (btn_more and btn_legend_strength)
        // are null-checked below; the other objects are used directly.
        GameObject btns_panel_obj = FindChild("_btns_panel", false, true);
        GameObject xianji_btn = mygui_ext.FindChild(btns_panel_obj, "btn_xianji", false, true);
        GameObject range_btn = mygui_ext.FindChild(btns_panel_obj, "btn_range", false, true);
        GameObject habit_btn = mygui_ext.FindChild(btns_panel_obj, "btn_habit_more", false, true);
        GameObject group_btn = mygui_ext.FindChild(btns_panel_obj, "btn_group", false, true);
        GameObject base_info_obj = FindChild("_attr_data", false, true);
        GameObject title_obj = FindChild("_title", false, true);
        GameObject pet_info_obj = FindChild("pet_info_bg", false, true);
        GameObject group_two_obj = mygui_ext.FindChild(base_info_obj, "group_two", false, true);
        GameObject book_more_obj = mygui_ext.FindChild(base_info_obj, "btn_more", false, false);
        GameObject legend_btn = mygui_ext.FindChild(btns_panel_obj, "btn_legend_strength", false, false);

        // The equip bar is refreshed for IPetMPanel parents other than PetMainPanel.
        if (_parent_panel is IPetMPanel && !(_parent_panel is PetMainPanel))
        {
            _equip_bar.UpdateUI();
        }

        // A pet_id of 0 is shown as an empty slot only under PetZhRongMainPanel; other parents
        // return leaving the previous content untouched.
        if (cpet.pet_id == 0)
        {
            if (_parent_panel is PetZhRongMainPanel)
            {
                mygui_ext.SetChildsActive(btns_panel_obj, false);
                pet_info_obj.SetActive(false);
                mygui_ext.FindChild(title_obj, "art_fight_capacity", false, true).SetActive(false);
                // Eight parts: four labels, each followed by a full-width colon, and a newline
                // after every label except the last. They use the same keys in the same order as
                // attr_strs, so the blank list matches the filled one.
                string[] empty_strs = new string[8];
                empty_strs[0] = Lang.GetString("17196");
                empty_strs[1] = "：\n";
                empty_strs[2] = Lang.GetString("17195");
                empty_strs[3] = "：\n";
                empty_strs[4] = Lang.GetString("17197");
                empty_strs[5] = "：\n";
                empty_strs[6] = Lang.GetString("17198");
                empty_strs[7] = "：";
                mygui_ext.SetText(mygui_ext.FindChild(base_info_obj, "lbl_attrib", false, true), string.Concat(empty_strs));
                mygui_ext.FindChild(base_info_obj, "btn_impart", false, true).SetActive(false);
                group_two_obj.SetActive(false);
                if (book_more_obj != null)
                {
                    book_more_obj.SetActive(false);
                }
            }
            return;
        }

        // Restores the parts that the empty-slot branch may have hidden.
        pet_info_obj.SetActive(true);
        mygui_ext.FindChild(title_obj, "art_fight_capacity", false, true).SetActive(true);
        group_two_obj.SetActive(true);

        PetBase cpet_base = DB.PetBaseMap[cpet.pet_id];
        ulong gcid = ObjUtils.GetGcid(GetRootLogic());
        bool is_self = ObjUtils.IsSelfRole(gcid);

        // On the equip tab the model and card area is hidden, but fight capacity and attributes
        // are still filled in below.
        if ((_parent_panel as IPetMPanel).GetCurSelTabId() != "tab_equip")
        {
            pet_info_obj.SetActive(true);
            PetUIExt.SetPetTitleBoxUI(mygui_ext.FindChild(pet_info_obj, "rimg_titlebox", false, true), cpet, gcid);
            GameObject petCardObj = mygui_ext.FindChild(pet_info_obj, "widget_petCard", false, true);
            // A base res_id of 0 or below means the pet has no model resource, so the 2D card is
            // shown and the 3D widget and effect are hidden.
            if (cpet_base.res_id <= 0)
            {
                petCardObj.SetActive(true);
                mygui_ext.FindChild(pet_info_obj, "widget_appear", false, true).SetActive(false);
                mygui_ext.FindChild(pet_info_obj, "eff_1", false, true).SetActive(false);
                PetUIExt.SetPetCard(petCardObj, cpet_base.id);
            }
            else
            {
                petCardObj.SetActive(false);
                mygui_ext.FindChild(pet_info_obj, "widget_appear", false, true).SetActive(true);
                mygui_ext.FindChild(pet_info_obj, "eff_1", false, true).SetActive(true);
                _pet_room.RotateY = 0f;
                // The appearance data is built fresh for each redraw from the base id, the star
                // and the pet itself, then handed to the room.
                PetAppearData data = new PetAppearData();
                data.SetBaseId(cpet.pet_id);
                data.star = cpet.star;
                PetOtherUtils.SetPetAppear(data, cpet, cpet_base, null);
                _pet_room.SetAppearData(data);
                _pet_room.SetCameraAdjust(1.33f, -1.85f, 2.46f);
            }
        }
        else
        {
            pet_info_obj.SetActive(false);
        }

        mygui_ext.FindChild<ArtNumber>(title_obj, "art_fight_capacity", false, true).Value = cpet.fight_capacity;

        // All four styles hold the same value, so every attribute line is colored alike.
        TextStyleId title_style = (TextStyleId)(301);
        TextStyleId normal_style = (TextStyleId)(301);
        TextStyleId normal_style2 = (TextStyleId)(301);
        TextStyleId normal_style3 = (TextStyleId)(301);
        // Seven parts: four colored lines with "\n" between them. For example, an attack of 10 to
        // 25 gives the second line as "<label>：10 ~ 25".
        string[] attr_strs = new string[7];
        attr_strs[0] = HtmlUtils.SetColor(Lang.GetString("17196") + "：" + cpet.max_hp, normal_style3);
        attr_strs[1] = "\n";
        attr_strs[2] = HtmlUtils.SetColor(Lang.GetString("17195") + "：" + cpet.min_attack + " ~ " + cpet.max_attack, title_style);
        attr_strs[3] = "\n";
        attr_strs[4] = HtmlUtils.SetColor(Lang.GetString("17197") + "：" + cpet.defence_phy, normal_style);
        attr_strs[5] = "\n";
        attr_strs[6] = HtmlUtils.SetColor(Lang.GetString("17198") + "：" + cpet.defence_magic, normal_style2);
        string ret_str = string.Concat(attr_strs);
        mygui_ext.SetText(mygui_ext.FindChild(base_info_obj, "lbl_attrib", false, true), ret_str);

        // With an empty list the impart button is hidden and lbl_yuanfen keeps whatever text it
        // had before.
        List<PetYuanfenBase> yuanfen_list = PetUtils.GetYuanfenList(cpet_base, true, cpet.jieshu, false);
        mygui_ext.FindChild(base_info_obj, "btn_impart", false, true).SetActive(yuanfen_list.Count > 0);
        if (yuanfen_list.Count > 0)
        {
            string inactive_str = "";
            string active_str = "";
            foreach (PetYuanfenBase yuanfen_base in yuanfen_list)
            {
                // Each entry becomes its icon prefix on one line, followed by its effect strings
                // joined by newlines, with "<br>&nbsp;" removed.
                List<string> effect_ret_strs = EquipUtils.FormatEffectStr<Effects>(yuanfen_base.effects, "\n", false, false, true);
                string line = GetYuanfenIconHtml(yuanfen_base) + "\n" + string.Join("\n", effect_ret_strs.ToArray()).Replace("<br>&nbsp;", "");
                // Active and inactive entries are collected separately and styled differently.
                if (!PluginMM.pet.IsActiveYuanfen(cpet, yuanfen_base, gcid))
                {
                    inactive_str = inactive_str + HtmlUtils.SetColor(line, (TextStyleId)601) + "\n";
                }
                else
                {
                    active_str = active_str + HtmlUtils.SetColor(line, (TextStyleId)501) + "\n";
                }
            }
            // Active entries are placed before inactive ones, with the variable reused for the
            // result. For example, active A and inactive B give "A\nB" once TrimEnd drops the
            // trailing newline.
            inactive_str = active_str + inactive_str;
            mygui_ext.SetText(mygui_ext.FindChild(base_info_obj, "lbl_yuanfen", false, true), inactive_str.TrimEnd());
        }

        // The left padding is forced to 6 on every redraw.
        base_info_obj.GetComponent<VerticalLayoutGroup>().padding.left = 6;

        // The more button is hidden for PetZhRongMainPanel or for another role's pet. Otherwise it
        // shows only when there are yuanfen entries, and only then is its tianfu text filled.
        if (_parent_panel is PetZhRongMainPanel || !is_self)
        {
            if (book_more_obj != null)
            {
                book_more_obj.SetActive(false);
            }
        }
        else
        {
            if (book_more_obj != null)
            {
                book_more_obj.SetActive(yuanfen_list.Count > 0);
            }
            if (book_more_obj != null && yuanfen_list.Count > 0)
            {
                string tianfu_str = PetUtils.GetTianfusEffectStr(cpet.pet_id, cpet.star, true, false);
                mygui_ext.SetText(mygui_ext.FindChild(book_more_obj, "lbl_tianfu", false, true), tianfu_str);
            }
        }

        if (_parent_panel is PetMainPanel)
        {
            bool xianji_open = PluginMM.func_open.IsFuncOpen(40);
            bool fight_or_heti = PluginMM.pet.model.IsFightOrHeti(cpet.id, 0ul);
            if (legend_btn != null)
            {
                // The legend button is set first, so the IsActive check on the next line sees its
                // new state.
                legend_btn.SetActive(PluginMM.func_open.IsFuncOpen(15));
            }
            // Xianji shows only when the legend button is absent or inactive, function 40 is open,
            // the pet is neither fighting nor in heti, and it is not in a troop.
            xianji_btn.SetActive((legend_btn == null || !UnityEngine.ugui_ext.IsActive(legend_btn)) && (xianji_open && !fight_or_heti) && !PluginMM.qishi.model.isPetInTroop(cpet.id));
            range_btn.SetActive(false);
            habit_btn.SetActive(false);
            group_btn.SetActive(is_self);
        }
        else
        {
            if (legend_btn != null)
            {
                legend_btn.SetActive(false);
            }
            group_btn.SetActive(false);
            xianji_btn.SetActive(false);
            range_btn.SetActive(is_self && _parent_panel is PetZhRongMainPanel);
            habit_btn.SetActive(is_self && _parent_panel is PetZhRongMainPanel && IsFuncOpen(12));
        }

        bool is_fight_pet = PluginMM.pet.model.IsFightPet(cpet.id, gcid);
        // btn_pet_bookmore is shown only when viewing another role's pet that is a fight pet.
        if (ObjUtils.IsSelfRole(gcid) || !is_fight_pet)
        {
            GameObject yalong_btn = FindChild("btn_pet_bookmore", false, false);
            if (yalong_btn != null)
            {
                yalong_btn.SetActive(false);
            }
        }
        else
        {
            SetActive("btn_pet_bookmore", true);
        }

        // The red dot is evaluated only when the range button is active under PetZhRongMainPanel;
        // otherwise an existing flag is neither added nor removed.
        if (UnityEngine.ugui_ext.IsActive(range_btn) && _parent_panel is PetZhRongMainPanel)
        {
            if (PluginMM.petEquipControl.IsBetterEnHtOrFight(cpet))
            {
                AddFlag(RES_ID.BTN_PET_CHUNRUN, FlagType.RedDot, null, false, -17f, -17f);
            }
            else
            {
                RemoveFlag(RES_ID.BTN_PET_CHUNRUN);
            }
        }

        // These two parents get the taller area and a lower button position; other parents keep
        // whatever size was last set.
        if (_parent_panel is PetMainPanel || _parent_panel is SingePetInfoPanel)
        {
            SetScrollMaskHeight(484f, 9f);
        }
    }

    /// <summary>
    /// 获取营分图标前缀
    /// </summary>
    /// <param name="yuanfen_base"></param>
    /// <returns></returns>
    public string GetYuanfenIconHtml(PetYuanfenBase yuanfen_base)
    {
        // Takes the first effect entry with a non-zero value and checks its key for ADD, PER, then
        // RATE in that order. A key containing both ADD and PER gets the ADD icon, and a key
        // matching none of them falls back to the title text.
        var effs_kv = EntityUtils.GetEntityFirstNo0KV<Effects>(yuanfen_base.effects);
        if (effs_kv.Key.IndexOf("ADD") != -1)
        {
            return ResPath.FormatImg(63204);
        }

        if (effs_kv.Key.IndexOf("PER") != -1)
        {
            return ResPath.FormatImg(63206);
        }

        if (effs_kv.Key.IndexOf("RATE") != -1)
        {
            return ResPath.FormatImg(63208);
        }

        return yuanfen_base.title;
    }

    /// <summary>
    /// 设置属性区域高度，并调整 eff_tujian 的位置
    /// </summary>
    /// <param name="height"></param>
    /// <param name="btn_more_y"></param>
    public void SetScrollMaskHeight(float height = 310.58f , float btn_more_y = 180f)
    {
        GameObject attr_data_obj = FindChild("_attr_data" , false , true);
        // Resizes vertically while keeping the current anchors; eff_tujian is optional, and only
        // its y position changes, its x position kept.
        attr_data_obj.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical , height);

        GameObject widget_btn_more = FindChild("eff_tujian" , false , false);
        if (!widget_btn_more)
        {
            return;
        }

        RectTransform btn_more_rect = widget_btn_more.GetComponent<RectTransform>();
        Vector2 org_ach_pos = btn_more_rect.anchoredPosition;
        btn_more_rect.anchoredPosition = new Vector2(org_ach_pos.x , btn_more_y);
    }
    #region rule
    protected override void OnClick(string id)
    {
        // Called only to refresh _cur_sel_cpet from the parent; while hidden it returns null and
        // leaves the field as it was.
        GetCurSelPet();

        if (id == "btn_pet_bookmore")
        {
            ulong gcid = ObjUtils.GetGcid(GetRootLogic());
            OtherRoleYalongPanel.ShowOtherRoleYalong(gcid);
            return;
        }

        if (id == "btn_group")
        {
            PluginMM.petEquipControl.ShowMainPanel("tab_equip", _cur_sel_cpet.id);
            return;
        }

        // The plain "btn" opens the attribute panel with an empty tab name, btn_impart opens the
        // yuanfen tab and btn_more opens the tianfu tab.
        if (id == "btn" || id == "btn_impart" || id == "btn_more")
        {
            string tab_name = "";
            if (id == "btn_impart")
            {
                tab_name = "yuanfen";
            }
            else if (id == "btn_more")
            {
                tab_name = "tianfu";
            }
            RoleAttribPanel.ShowPet(_cur_sel_cpet , ObjUtils.GetGcid(GetRootLogic()) , tab_name);
            return;
        }

        // Under PetMainPanel, every id not handled above ends here, so the range and habit
        // branches below are never reached.
        if (_parent_panel is PetMainPanel)
        {
            if (id == "btn_xianji")
            {
                // When the function is closed, IsFuncOpenAndTip decides the result and the panel
                // is not opened.
                if (!PluginMM.func_open.IsFuncOpenAndTip(40))
                {
                    return;
                }
                PluginMM.petXianjiCtrl.ShowPetXianjiPanel(_cur_sel_cpet);
            }
            else if (id == "btn_legend_strength")
            {
                PluginMM.pet_strong_ctrl.ShowChchengPanel("");
            }
            return;
        }

        if (id == "btn_range")
        {
            PluginMM.petEquipControl.ShowFightHtSelPanel(_cur_sel_cpet.client_in_bar_id);
            return;
        }

        if (id == "btn_habit_more")
        {
            PluginMM.pet.ShowMainPanel(ResPath.GetPopPanel(3) , _cur_sel_cpet.id);
            return;
        }

        // Under PetZhRongMainPanel these two ids open the same selection panel as btn_range.
        if (_parent_panel is PetZhRongMainPanel && (id == "btn_xifan_baosui" || id == "btn_zhongzhi"))
        {
            PluginMM.petEquipControl.ShowFightHtSelPanel(_cur_sel_cpet.client_in_bar_id);
        }
    }

    #endregion

    /// <summary>
    /// While hidden it returns null without touching the field; otherwise it overwrites the field
    /// with the parent's selection, which may itself be null.
    /// </summary>
    private ChPet GetCurSelPet()
    {
        if (!Visible)
        {
            return null;
        }

        _cur_sel_cpet = (_parent_panel as IPetMPanel).GetSelectedChPet();
        return _cur_sel_cpet;
    }
}
