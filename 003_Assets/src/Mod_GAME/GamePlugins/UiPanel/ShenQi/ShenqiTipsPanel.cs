/*
 * Shows a tooltip panel for one equipment piece: a 3D preview, effect sections, activation lists,
 * active skills, suit progress and share or jump buttons. The static Show builds a fresh panel
 * from a parameter object, which is either a package item (ChItemPackage) or a full slot record
 * (Shengqi_data), and most sections change depending on which one it is. UpdateUI runs every
 * section in turn on show and again whenever other-role data updates, but only while the panel is
 * visible. A record for another player may not be loaded yet, so the panel keeps the slot ids and
 * swaps in the full record once that role's data arrives.
 */
using System;
using entity;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

internal partial class ShenqiTipsPanel : mygui2.MyPanel2
{
    /// <summary>
    /// Either a ChItemPackage or a Shengqi_data; every section type-checks it, so the sections with
    /// per-slot data appear only for Shengqi_data.
    /// </summary>
    public object Param;
    public bool is_my_own;
    public ulong gcid;
    public int chip_equip_id;
    public int now_equip_id;
    public bool is_storage;
    /// <summary>
    /// Slot ids are kept only so OtherRoleUpdateEvent can fetch the full record later; a value of 0
    /// turns that lookup off.
    /// </summary>
    public int now_temp_sort_id;
    public int now_pos_id;
    GuiAppearRoom _shenqi_room;

    SafeDictionary<int, EquipBase> EquipBaseMap;
    /// <summary>
    /// Builds the preview room once per panel and subscribes to other-role updates; OnTerm removes
    /// the subscription.
    /// </summary>
    protected override void OnInit()
    {
        _shenqi_room = CustomRoom.CreateRoom<GuiAppearRoom>("558106");
        _shenqi_room.SetImage(FindChild<RawImage>("pic"));
        _shenqi_room.SetTouchArea(FindChild("stage"));
        _shenqi_room.ViewType = AppearViewType.All;
        _shenqi_room.RotateY = 180;
        PluginMM.other_role.model.OtherRoleUpdateEvent += OtherRoleUpdateEvent;
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide() { }

    /// <summary>
    /// Both buttons use the slot record only when it belongs to the local role; otherwise they fall
    /// back to the plain item path.
    /// </summary>
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "BtnShenqiTag":
                {
                    if (Param is Shengqi_data && ObjUtils.IsSelfRole(gcid))
                    {
                        Shengqi_data data = (Param as Shengqi_data);
                        PluginMM.shengqi.ShowSelectPanel(data.temp_sort_id, data.pos_id);
                    }
                    else
                    {
                        // Any other case opens the goddess panel, and the tooltip is then hidden
                        // whichever branch ran.
                        PluginMM.goddess.ShowGoddessPanel("GoddessInfoPanel", 0);
                    }
                    PlayHide();
                    break;
                }

            case "BtnChipTag":
                {
                    if (Param is Shengqi_data && ObjUtils.IsSelfRole(gcid))
                    {
                        Shengqi_data data = this.Param as Shengqi_data;
                        // Sharing sends now_equip_id, which is the id resolved by the last
                        // UpdateUI.
                        PluginMM.packageControl.SendShengqiShare(this.now_equip_id, data.temp_sort_id, data.pos_id);
                    }
                    else
                    {
                        PluginMM.packageControl.SendItemShare(this.now_equip_id, 0);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Unsubscribes before destroying the room so a late update cannot reach a terminated panel.
    /// </summary>
    protected override void OnTerm()
    {
        PluginMM.other_role.model.OtherRoleUpdateEvent -= OtherRoleUpdateEvent;
        if (!this._shenqi_room)
        {
            return;
        }
        this._shenqi_room.Destroy();
        this._shenqi_room = null;
    }

    /// <summary>
    /// Replaces a placeholder Param with the real slot record once it can be found, e.g. after Show
    /// asked for another player's role info; a Param that is already a record is never replaced.
    /// </summary>
    private void OtherRoleUpdateEvent()
    {
        if (!base.Visible)
        {
            return;
        }
        if (this.now_temp_sort_id > 0 && !(this.Param is Shengqi_data))
        {
            Shengqi_data data = PluginMM.shengqi.model.GetRoelShengqiInfo(this.gcid, this.now_temp_sort_id, this.now_pos_id);
            if (data != null)
            {
                this.Param = data;
            }
        }
        this.UpdateUI();
    }

    /// <summary>
    /// Order matters: now_equip_id and is_storage must be set from Param before the equipment row
    /// is looked up and the section updaters run.
    /// </summary>
    void UpdateUI()
    {
        if (!base.Visible)
        {
            return;
        }

        // Reset on each refresh, since only package items carry a storage flag.
        is_storage = false;
        if (Param is ChItemPackage)
        {
            now_equip_id = (Param as ChItemPackage).equip_id;
            is_storage = (Param as ChItemPackage).is_storage;
        }
        else if (Param is Shengqi_data)
        {
            now_equip_id = (Param as Shengqi_data).equip_base.id;
        }

        // When Param is neither type, the equip_id passed to Show is used.
        EquipBase equip_base = DB.EquipBaseMap[now_equip_id];

        UpdateBtnsUI(equip_base);

        UpdateTitleBarUI(equip_base);

        UpdateShenqiAppear(equip_base);

        GameObject effects_items = FindChild("EffectsItems");

        UpdateShenqiBaseEffects(equip_base, effects_items);

        UpdateShenqiStrongEffects(equip_base, effects_items);

        UpdateShenjiEffects(equip_base, effects_items);

        UpdateShenqiSkillsEffects(equip_base, effects_items);


        UpdateSuitInfoUI(equip_base);
    }
    #region update ui

    void UpdateBtnsUI(EquipBase equip_base)
    {
        // The chip button shows only when no chip id was given and the item is the viewer's own;
        // the Btns group also needs the local role and a non-storage item.
        mygui_ext.SetActiveIfNeed(FindChild("BtnChipTag"), chip_equip_id == 0 && is_my_own);
        GameObject btns = base.FindChild("Btns");
        bool is_self = ObjUtils.IsSelfRole(gcid);
        mygui_ext.SetActiveIfNeed(btns, is_self && is_my_own && !is_storage);
        if (is_self)
        {
            // The label key depends on whether the slot record or a package item is shown.
            mygui_ext.SetText(mygui_ext.FindChild(btns, "BtnShenqiTag"), Lang.GetString((Param is Shengqi_data) ? "B_GEI" : "DE_RU_BEI_BAO"));
        }
        mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(btns, "BtnView"), false);
    }

    void UpdateTitleBarUI(EquipBase equip_base)
    {
        mygui_ext.SetActiveIfNeed(FindChild("BtnRootClose"), Param is Shengqi_data);
        //设置标题
        mygui_ext.SetText(FindChild("TitleText"), equip_base.title);
    }

    void UpdateShenqiAppear(EquipBase equip_base)
    {
        _shenqi_room.RotateY = 180;
        ItemAppearData item_appear_data = new ItemAppearData();
        item_appear_data.item_type = appear_ext.ItemType.Shenqi;
        item_appear_data.SetBaseId(equip_base.id);
        _shenqi_room.SetAppearData(item_appear_data);

        // The camera offset is set again on every refresh, right after new appearance data is
        // applied.
        _shenqi_room.SetCameraAdjust(0.5f, -12.6f, 0f);
    }

    void UpdateShenqiBaseEffects(EquipBase equip_base, GameObject effects_items)
    {
        GameObject BaseBtn = mygui_ext.FindChild(effects_items, "BaseBtn");
        mygui_ext.SetText(BaseBtn, string.Join("\n", EquipUtils.FormatEffectStr<Hashtable>(equip_base.base_effect_values, " ").ToArray()));
    }

    void UpdateShenqiStrongEffects(EquipBase equip_base, GameObject effects_items)
    {
        GameObject StrongBtn = mygui_ext.FindChild(effects_items, "StrongBtn");
        // This section only applies to slot records, so it is hidden first and then also hidden if
        // the formatted effects list is empty.
        mygui_ext.SetActiveIfNeed(StrongBtn.transform.parent.gameObject, Param is Shengqi_data);
        if (!(Param is Shengqi_data))
        {
            return;
        }
        Shengqi_data data = Param as Shengqi_data;
        Effects effects = new Effects();
        ConvertUtils.SetProperty(effects, data.zhucao_add_effect);
        List<string> StrongEffects = EquipUtils.FormatEffectStr(effects, " ");
        if (StrongEffects.Count <= 0)
        {
            mygui_ext.SetActiveIfNeed(StrongBtn.transform.parent.gameObject, false);
        }
        else
        {
            mygui_ext.SetText(StrongBtn, string.Join("\n", StrongEffects.ToArray()));
        }
    }

    void UpdateShenjiEffects(EquipBase equip_base, GameObject effects_items)
    {
        GameObject ShenjiBtn = mygui_ext.FindChild(effects_items, "ShenjiBtn");
        List<shengqi_shengji_info> shengji_list;
        // A slot record has its own activation list; otherwise the model builds one from the
        // equipment row.
        if (Param is Shengqi_data)
        {
            Shengqi_data data = (Param as Shengqi_data);
            shengji_list = data.shengji_list;
        }
        else
        {
            shengji_list = PluginMM.shengqi.model.getShengjiList(equip_base);
        }
        String effects = "";
        if (shengji_list != null)
        {
            foreach (shengqi_shengji_info info in shengji_list)
            {
                // The third line passes Param as Shengqi_data, which is null for package items.
                String currentTitle = "\n" + ShengqiUtils.GetShengjiTitle(Param as Shengqi_data, info, gcid);
                String title = Lang.GetString(info.active_flag ? "SHENQI_YI_JIHUO" : "SHENQI_WEI_JIHUO");
                // Each entry adds a header coloured green if active or red if not, then its
                // activation text line.
                effects += HtmlUtils.SetColor(info.name + title + currentTitle, info.active_flag ? TextStyleId.RGB_Green : TextStyleId.RGB_Red) + "\n";
                effects += ShengqiUtils.GetShengjiActivestr(info) + "\n";
            }
        }
        // The section stays hidden when nothing was appended, including a null list.
        mygui_ext.SetActiveIfNeed(ShenjiBtn.transform.parent.gameObject, !string.IsNullOrEmpty(effects));
        mygui_ext.SetText(ShenjiBtn, effects.TrimEnd());
    }

    void UpdateShenqiSkillsEffects(EquipBase equip_base, GameObject effects_items)
    {
        GameObject SkillBtn = mygui_ext.FindChild(effects_items, "SkillBtn");
        String Effects = "";
        if (Param is Shengqi_data)
        {
            Shengqi_data data = (Param as Shengqi_data);
            if (data.skill_list != null)
            {
                // Inactive skills are skipped, so only active ones are listed.
                foreach (shengqi_skill_info info in data.skill_list)
                {
                    if (!info.active_flag)
                    {
                        continue;
                    }
                    Effects += HtmlUtils.SetColor(info.name + " " + HashtableUtils.GetString(info.info, "desc"), info.active_flag ? TextStyleId.RGB_Green : TextStyleId.RGB_Red) + "\n";
                }
            }
            mygui_ext.SetText(SkillBtn, Effects.TrimEnd());
        }
        // Hidden for package items, or when no skill was active.
        mygui_ext.SetActiveIfNeed(SkillBtn.transform.parent.gameObject, (Param is Shengqi_data && !string.IsNullOrEmpty(Effects)));
    }

    void UpdateSuitInfoUI(EquipBase equip_base)
    {
        GameObject suitInfo = base.FindChild("SuitInfo");

        mygui_ext.SetActiveIfNeed(suitInfo, equip_base.suit_id > 0);
        if (equip_base.suit_id <= 0)
        {
            return;
        }
        // suit_num stays 0 unless Param is a slot record, so for package items every suit row is
        // drawn red.
        EquipSuitBase equipSuitBase = DB.EquipSuitBaseMap[equip_base.suit_id];
        int equip_num = equipSuitBase.suit_equip_num;
        int suit_num = 0;
        if (Param is Shengqi_data)
        {
            Shengqi_data data = Param as Shengqi_data;
            suit_num = PluginMM.shengqi.model.GetSuitNum(gcid, data.temp_sort_id, equipSuitBase.equip_ids);
        }

        Text suitInfo_Title = mygui_ext.FindChild<Text>(suitInfo, "Title");

        mygui_ext.SetTextAndActive(suitInfo_Title, HtmlUtils.SetColor(Lang.GetString("B_HSP_XGGZ"), TextStyleId.RGB_Blue) + equipSuitBase.title + String.Format(Lang.GetString("SHENQI_NUM_X"), suit_num, equip_num));

        equip_ext.SetEquipTitleByQuality(suitInfo_Title, equip_base.quality);

        String suitInfoText = "";

        int max_effect_num = 4;
        FieldInfo eff_fld;
        // Reads public fields effect1..effect4 by reflection and skips any that are missing, null
        // or format to nothing.
        for (int i = 1; i <= max_effect_num; i++)
        {
            eff_fld = equipSuitBase.GetType().GetField(String.Format("effect{0}", i));
            if (eff_fld == null)
            {
                continue;
            }
            object effect = eff_fld.GetValue(equipSuitBase);
            if (effect == null)
            {
                continue;
            }
            List<String> e_arr = EquipUtils.FormatEffectStr(effect as Hashtable, " ", false, false);
            if (e_arr.Count <= 0)
            {
                continue;
            }

            string lang = BuilderConfig.lang_id;
            string separator;
            // These language ids put a row's effects on one line with commas; all others use one
            // effect per line.
            if (lang == "en-us" || lang == "th" || lang == "vi" || lang == "id" || lang == "ms")
            {
                separator = ", ";
            }
            else
            {
                separator = "\n";
            }

            // The count shown is i + 1, so effect1 is labelled as the 2-piece bonus.
            String _Text = String.Concat(new object[]
            {
                Lang.GetString((i >= 9) ? "SUIT_ADD_SUB" : "EQUIP_ADD_SUB"),
                i + 1,
                Lang.GetString("SHENQI_JIAJUE"),
                string.Join(separator, e_arr.ToArray())
            });
            // With suit_num 3, rows i=1 and i=2 are green (3 > 1, 3 > 2) and rows i=3 and i=4 are
            // red.
            suitInfoText = suitInfoText + HtmlUtils.SetColor(_Text, (suit_num > i) ? TextStyleId.RGB_Green : TextStyleId.RGB_Red) + "\n";
        }
        mygui_ext.SetText(mygui_ext.FindChild(suitInfo, "Desc"), suitInfoText);
    }

    #endregion

    /// <summary>
    /// Any open instance is hidden and a new panel is built, so state never carries over between
    /// shows. For other players it first requests role info, so OtherRoleUpdateEvent can refresh
    /// the panel later.
    /// </summary>
    public static void Show(object param, bool is_my_own, int equip_id, ulong gcid, int chip_equip_id = 0, int temp_sort_id = 0, int pos_id = 0)
    {
        if (!ObjUtils.IsSelfRole(gcid))
        {
            PluginMM.other_role.model.RequestRoleInfo(gcid, false);
        }
        mygui2.UIManager.HidePanel("ShenqiTipsPanel");
        ShenqiTipsPanel panel = new ShenqiTipsPanel();
        panel.now_equip_id = equip_id;
        panel.Param = param;
        panel.gcid = gcid;
        panel.is_my_own = is_my_own;
        panel.chip_equip_id = chip_equip_id;
        panel.now_temp_sort_id = temp_sort_id;
        panel.now_pos_id = pos_id;
        panel.Show();
    }

    /// <summary>
    /// If the slot record is already cached, it is shown with the slot ids set to 0 so no later
    /// lookup happens; otherwise a placeholder package item is shown with the ids, so the panel can
    /// upgrade itself when role info arrives.
    /// </summary>
    public static void ShowForOtherPlayer(int temp_sort_id, int pos_id, int equip_id, ulong gcid)
    {
        EquipBase equip_base = DB.EquipBaseMap[equip_id];
        object param = PluginMM.shengqi.model.GetRoelShengqiInfo(gcid, temp_sort_id, pos_id);
        if (param != null)
        {
            Show(param, false, equip_id, gcid, 0, 0, 0);
            return;
        }
        param = EquipTipsPanel.NewFakePackItem(equip_base);
        Show(param, false, equip_id, gcid, 0, temp_sort_id, pos_id);
    }
}
