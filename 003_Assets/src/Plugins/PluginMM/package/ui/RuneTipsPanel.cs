/*
 * A tooltip panel for one rune: its name and slot, its base, sub and additional effects, its suit
 * bonuses and the action buttons the viewer may use. The static Show fills the ids and bar, then
 * shows the panel, and OnShow draws everything through UpdateUI, which calls the effect, suit and
 * button builders in turn. Events subscribed in OnInit and dropped in OnTerm redraw the panel when
 * the shown equip data changes. Every builder reads the shared fields now_equip_id,
 * now_ch_equip_id, now_bar_id and gcid, so they must be set before Show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using mygui2;
using entity;
using UnityEngine;
using UnityEngine.UI;


class RuneTipsPanel : MyPanel2
{

    /// <summary>
    /// Template id, used as the key into DB.EquipBaseMap for title, sort id, suit and quality.
    /// </summary>
    public int now_equip_id;
    /// <summary>
    /// Instance id; zero or less means a template with no owned instance, which changes padding in
    /// the effect text and skips fetching another role's data.
    /// </summary>
    public int now_ch_equip_id;
    /// <summary>
    /// Bar holding the rune, or -1 when it is on no bar; this gates the suit-level lookup and the
    /// exchange button.
    /// </summary>
    public int now_bar_id;
    /// <summary>
    /// Owner role id; 0 by default, and ObjUtils.IsSelfRole on it decides whether share and action
    /// buttons appear.
    /// </summary>
    public ulong gcid;

    SafeDictionary<int, EquipBase> EquipBaseMap;
    #region interface
    protected override void OnInit()
    {
        // Both handlers must be removed in OnTerm with the same delegates, or the model events
        // keep the closed panel alive and keep redrawing it.
        PluginMM.equipControl.model.OnOneChEquipUpdate += OnOneChEquipUpdate;
        PluginMM.other_role.model.OtherRoleChEquipUpdateEvent += OtherRoleChEquipUpdateEvent;
    }
    protected override void OnShow()
    {
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }
	protected override void OnClick(string id)

	{
		if (id == "btn_hc")
		{
			// Sort id picks which rune slot the dress panel opens for on this bar.
			EquipBase equip_info = DB.EquipBaseMap[this.now_equip_id];
			PluginMM.rune.ShowRuneDressPanel(this.now_bar_id, equip_info.equip_sort_id);
			base.PlayHide();
			return;
		}
		if (id == "btn_st")
		{
			PluginMM.petEquipControl.ShowMainPanel("use_rune", "");
			base.PlayHide();
			return;
		}
		if (id == "btn_give")
		{

            // The panel is left open after sharing, unlike the other two buttons.
            PluginMM.packageControl.SendItemShare(now_equip_id, now_ch_equip_id);
			return;
		}
	}

    protected override void OnTerm()
    {
        PluginMM.equipControl.model.OnOneChEquipUpdate -= OnOneChEquipUpdate;
        PluginMM.other_role.model.OtherRoleChEquipUpdateEvent -= OtherRoleChEquipUpdateEvent;
    }
    #endregion
    private void OnOneChEquipUpdate(ChEquip ch_equip)
    {
        // Only the instance on show triggers a redraw; updates to other equips are ignored.
        if (ch_equip.id == now_ch_equip_id)
        {
            this.UpdateUI();
        }
    }

    private void OtherRoleChEquipUpdateEvent()
    {
        // Another role's data carries no id here, so any update redraws; UpdateUI still returns
        // early while hidden.
        this.UpdateUI();
    }

    #region ui更新

    void UpdateUI()
    {
        // Events can arrive while the panel is closed; skipping then avoids touching widgets, and
        // OnShow redraws on the next open.
        if (!base.Visible)
        {
            return;
        }
        EquipBase equip_info = DB.EquipBaseMap[this.now_equip_id];
        ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(now_ch_equip_id, now_equip_id,gcid);

        GameObject text_equip_name_go = this.FindChild("EquipName");
        mygui_ext.SetText(text_equip_name_go.FindChild("Name"), equip_info.title);

        GameObject item_bag_go = text_equip_name_go.FindChild("ItemBag");
        GameObject item_pic_go = item_bag_go.FindChild("Icon");

        #region 符文效果
        equip_ext.SetRuneItemUI(item_pic_go, ch_equip, false);
        // Slot number is equip_sort_id - 1070 + 1, so sort id 1070 shows slot 1 and 1072 shows
        // slot 3.
        mygui_ext.SetText(item_bag_go.FindChild("Slot"), Lang.GetString("rune_slot") + (equip_info.equip_sort_id - 1070 + 1));

        #endregion
        GameObject xialiang_go = text_equip_name_go.FindChild("shuxingxinxi");
        xialiang_go.FindChild("xialiang").SetActive(false);

        #region 附加效果
        UpdateRuneEffectsUI(ch_equip, equip_info);
        #endregion
        #region 符文套装
        UpdateRuneSuitUI(ch_equip, equip_info);
        #endregion
        #region 按钮
        UpdateBtnsUI();
        #endregion
        this.FindChild("btn_give").SetActive(ObjUtils.IsSelfRole(gcid));
        
    }
    void UpdateRuneEffectsUI(ChEquip ch_equip, EquipBase equip_base)
    {
        GameObject equip_effect_text = base.FindChild("lanNumStr");
        RuneEffect rune = ch_equip.rune;
        int rune_level = 0;
        if (rune != null)
        {
            rune_level = rune.level;
        }
        List<string> db_attr = new List<string>();
        // Base stats are the strong values for the rune level (0 when no rune) plus the template's
        // base effects; if no strong values come back, db_str stays empty and is not replaced with
        // the none text.
        Hashtable strong_value = EquipUtils.GetStrongValueByEquipLevel(equip_base.id, rune_level, 0, false);
        if (strong_value != null)
        {
            Effects base_effect = new Effects();
            ConvertUtils.SetProperty(base_effect, strong_value);
            EntityUtils.EntityObjSum<Effects>(ref base_effect, equip_base.base_effect_values);
            db_attr = EquipUtils.FormatEffectStr<Effects>(base_effect, "+", false, false, true);
        }
        string db_str = String.Join("<br>", db_attr.ToArray());

        List<string> now_attr = new List<string>();
        if (rune != null && rune.sub_effect_values != null)
        {
            now_attr = EquipUtils.FormatEffectStr<Effects>(rune.sub_effect_values, "+", false, false, true);
        }
        string now_str = String.Join("<br>", now_attr.ToArray());

        List<string> addi_attr = new List<string>();
        if (rune != null && rune.addi_effect_values != null)
        {
            addi_attr = EquipUtils.FormatEffectStr<Effects>(rune.addi_effect_values, "+", false, false, true);
            // Additional lines are sorted so their order is stable across redraws, and are joined
            // with newlines while the other two groups use <br>.
            addi_attr.Sort();
        }
        string addi_str = String.Join("\n", addi_attr.ToArray());

        // For a template with no instance, placeholder "none" lines pad the list up to
        // rune_addi_default_effect_num; with no additional effects and a default of 2 the text
        // becomes a newline, none, newline, none.
        if (now_ch_equip_id <= 0)
        {
            int rune_addi_default_effect_num = equip_base.rune_addi_default_effect_num;
            for (int i = addi_attr.Count; i < rune_addi_default_effect_num; i++)
            {
                addi_str = addi_str + "\n" + Lang.GetString("none");
            }
        }
        if (String.IsNullOrEmpty(now_str)) now_str = Lang.GetString("none");
        if (String.IsNullOrEmpty(addi_str)) addi_str = Lang.GetString("none");
        // The localized format receives base, sub and additional text in that order.
        mygui_ext.SetText(equip_effect_text, Lang.GetString("rune_effect_tips", new object[]
            {
                db_str,
                now_str,
                addi_str
            }));
    }
    void UpdateRuneSuitUI(ChEquip ch_equip, EquipBase equip_base)
    {
        GameObject equip_rune_suit_text = base.FindChild("weaponFuWen");
        int rune_suit_id = equip_base.suit_id;
        // With no suit (suit_id of 0 or less) this empty string is what gets shown.
        string final_str = "";
        if (rune_suit_id > 0)
        {
            EquipSuitBase suit_info = DB.EquipSuitBaseMap[rune_suit_id];
            Hashtable quality2coeff = suit_info.quality2coeff;
            double rune_quality_mulit;
            // The coefficient is looked up by quality as a string key and falls back to 1 when the
            // table or key is missing.
            if (quality2coeff != null && quality2coeff.ContainsKey(equip_base.quality.ToString()))
            {
                rune_quality_mulit = Convert.ToDouble(quality2coeff[equip_base.quality.ToString()]);
            }
            else rune_quality_mulit = 1;

            TextStyleId quality_style = EntityUtils.GetColorStyleByQuality(equip_base.quality);
            // Each level stays -1 unless the bar's rune count reaches that tier; the tier text
            // uses the quality style only when the rune's quality is at most that level, otherwise
            // main_3.
            int level2 = -1, level4 = -1, level6 = -1;
            if (now_bar_id >= 0)
            {
                int equipment_num = 0, suit_equipment_num = 0;
                // Counts come back through ref, so both start at 0 and stay 0 if nothing is filled
                // in.
                EquipUtils.GetEquipSuitInfoForRune(rune_suit_id, ref equipment_num, ref suit_equipment_num, gcid, now_bar_id);

                var quality_stat = PluginMM.rune.GetRuneQualityStats(now_bar_id, gcid);

                if (suit_equipment_num >= 2)
                    RuneUtils.GetRuneSuitMultiByQuality(suit_info, quality_stat, 2, out level2);
                if (suit_equipment_num >= 4)
                    RuneUtils.GetRuneSuitMultiByQuality(suit_info, quality_stat, 4, out level4);
                if (suit_equipment_num >= 6)
                    RuneUtils.GetRuneSuitMultiByQuality(suit_info, quality_stat, 6, out level6);
            }

            final_str = Lang.GetString("rune_suit_title") + "<br>";
            string condition_str_2 = suit_info.suit_2_intro;
            foreach (DictionaryEntry d in suit_info.effect_values1)
            {
                // Placeholders "#key%#" become value times 100 plus "%", and "#key#" the plain
                // value; a raw 0.1 with coefficient 2 gives 0.2 and shows as "20%".
                double value = Convert.ToDouble(d.Value) * rune_quality_mulit;
                condition_str_2 = condition_str_2.Replace("#" + d.Key + "%#", value * 100 + "%");
                condition_str_2 = condition_str_2.Replace("#" + d.Key + "#", value.ToString());
            }
            condition_str_2 = HtmlUtils.SetColor(condition_str_2, equip_base.quality <= level2 ? quality_style : TextStyleId.main_3);

            string[] str_list = new string[5];
            str_list[0] = final_str;
            str_list[1] = HtmlUtils.SetColor(suit_info.suit_2_title, quality_style);
            str_list[2] = " ";
            str_list[3] = condition_str_2;
            str_list[4] = "<br>";
            // Each tier line is the text so far, the styled title, a space, the styled condition
            // and a <br>.
            final_str = String.Concat(str_list);
            final_str = final_str + Lang.GetString("rune_suit_4") + "<br>";

            string condition_str_4 = suit_info.suit_4_intro;
            foreach (DictionaryEntry d in suit_info.effect_values3)
            {
                double value = Convert.ToDouble(d.Value) * rune_quality_mulit;
                condition_str_4 = condition_str_4.Replace("#" + d.Key + "%#", value * 100 + "%");
                condition_str_4 = condition_str_4.Replace("#" + d.Key + "#", value.ToString());
                // The four-piece text also supports "#-key%#" for the complement, so a value of
                // 0.25 shows as "75%".
                condition_str_4 = condition_str_4.Replace("#-" + d.Key + "%#", (1d - value) * 100 + "%");
            }
            condition_str_4 = HtmlUtils.SetColor(condition_str_4, equip_base.quality <= level4 ? quality_style : TextStyleId.main_3);

            str_list = new string[5];
            str_list[0] = final_str;
            str_list[1] = HtmlUtils.SetColor(suit_info.suit_4_title, quality_style);
            str_list[2] = " ";
            str_list[3] = condition_str_4;
            str_list[4] = "<br>";
            final_str = String.Concat(str_list);
            final_str = final_str + Lang.GetString("rune_suit_6") + "<br>";

            string condition_str_6 = suit_info.suit_2_intro;
            // The third block fills its placeholders from effect_values5 and is coloured by
            // level6.
            foreach (DictionaryEntry d in suit_info.effect_values5)
            {
                double value = Convert.ToDouble(d.Value) * rune_quality_mulit;
                condition_str_6 = condition_str_6.Replace("#" + d.Key + "%#", value * 100 + "%");
                condition_str_6 = condition_str_6.Replace("#" + d.Key + "#", value.ToString());
            }
            condition_str_6 = HtmlUtils.SetColor(condition_str_6, equip_base.quality <= level6 ? quality_style : TextStyleId.main_3);

            str_list = new string[5];
            str_list[0] = final_str;
            str_list[1] = HtmlUtils.SetColor(suit_info.suit_2_title, quality_style);
            str_list[2] = " ";
            str_list[3] = condition_str_6;
            str_list[4] = "<br>";
            final_str = String.Concat(str_list);
            mygui_ext.SetText(equip_rune_suit_text, final_str);
        }

        else
        {

            mygui_ext.SetText(equip_rune_suit_text, final_str);
        }
    }
    void UpdateBtnsUI()
    {
        GameObject button_root_go = base.FindChild("BtnGroup");
        GameObject btn_hc = mygui_ext.FindChild(button_root_go, "btn_hc");
        GameObject btn_st = mygui_ext.FindChild(button_root_go, "btn_st");
        GameObject btn_jn = mygui_ext.FindChild(button_root_go, "btn_jn");
        string flag_name = "ShowBtn";
        // The red-dot flag is cleared on every redraw so a dot from an earlier state does not stay
        // after the condition stops holding.
        mygui2.UILogic.RemoveFlag(flag_name);
        if (!ObjUtils.IsSelfRole(gcid))
        {
            mygui_ext.SetActiveIfNeed(button_root_go, false);
            return;
        }
        mygui_ext.SetActiveIfNeed(button_root_go, true);
        // While the pet equipment main panel is open, the buttons are hidden if the upgrade
        // selector is showing or the dress panel's bar has a pet on it (GetCPidByBarId above 0).
        if (((MyPanel2)PluginMM.petEquipControl.GetMainPanel()).IsShow)
        {
            if (PluginMM.rune.IsShowUpgradeSelPanel())
            {
                mygui_ext.SetActiveIfNeed(button_root_go, false);
                return;
            }
            int dress_bar_id = PluginMM.rune.GetShowDressPanelBarId();
            if (dress_bar_id > -1 && PluginMM.pet.GetCPidByBarId(dress_bar_id, 0ul) > 0)
            {
                mygui_ext.SetActiveIfNeed(button_root_go, false);
                return;
            }
        }
        // A rune on a bar offers exchange and may get a red dot; an owned rune off any bar offers
        // sell on btn_st; otherwise both action buttons are hidden.
        if (now_bar_id >= 0)
        {
            mygui_ext.SetTextAndActive(btn_hc, Lang.GetString("exchangebutton"));
            mygui_ext.SetActiveIfNeed(btn_st, false);
            EquipBase equip_info = DB.EquipBaseMap[now_equip_id];
            if (PluginMM.rune.IsEnDressOrBetterRune(now_bar_id, equip_info.equip_sort_id))
            {
                mygui2.UILogic.AddFlag(flag_name, FlagType.RedDot, null, false, -17f, -17f);
            }
        }
        else if (PluginMM.packageControl.model.IsOwnByChEquipId(now_ch_equip_id))
        {
            mygui_ext.SetActiveIfNeed(btn_hc, false);
            mygui_ext.SetTextAndActive(btn_st, Lang.GetString("sell_text"));
        }
        else
        {
            mygui_ext.SetActiveIfNeed(btn_hc, false);
            mygui_ext.SetActiveIfNeed(btn_st, false);
        }
        // btn_jn is hidden in every path that reaches here.
        mygui_ext.SetActiveIfNeed(btn_jn, false);
    }
    #endregion

    public static void Show(int ch_equip_id, int equip_id,ulong gcid = 0)
    {
        // Another role's instance data is requested before the panel is built; the template case
        // and the own role skip the request.
        if(!(ch_equip_id <= 0 || ObjUtils.IsSelfRole(gcid)))
          PluginMM.other_role.model.GetOtherChEquip(gcid, ch_equip_id, equip_id, true);
        // Any open instance is hidden first, so only one rune tip shows at a time.
        UIManager.HidePanel("RuneTipsPanel");
        RuneTipsPanel p = new RuneTipsPanel();
        
        p.now_equip_id = equip_id;
        p.now_ch_equip_id = ch_equip_id;
        p.gcid = gcid;   
        // The bar is looked up only for a real instance; templates always get -1, which hides the
        // exchange button and skips the suit-level lookup.
        p.now_bar_id = (ch_equip_id > 0 ? PluginMM.rune.model.getBarIdByCheid(ch_equip_id, gcid) : (-1));
        p.Show();
    }

}
