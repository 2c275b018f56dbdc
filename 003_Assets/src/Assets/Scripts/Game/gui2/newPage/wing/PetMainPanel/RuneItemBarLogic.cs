/*
 * Shows a pet's six rune slots and the rune set bonuses they grant, for the role whose gcid the
 * root logic holds. OnShow caches the parent panel, which supplies the selected pet, and
 * subscribes UpdateUI to the rune item update event; OnHide unsubscribes. UpdateUI fills the slot
 * icons and level labels, then builds the colored set bonus text. Clicking a slot opens either a
 * tip for an equipped rune or, for the player's own role, the dress panel for that slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

internal class RuneItemBarLogic : UILogic
{
    /// <summary>
    /// Parent logic cast in OnShow; it supplies the selected pet, so it must be set before UpdateUI
    /// or OnClick run.
    /// </summary>
    IPetMPanel _pet_main_panel;
    RuneControl _rune_ctrl;
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // Resolved on every show so the selected pet always comes from the current parent.
        _pet_main_panel = GetParentLogic() as IPetMPanel;
        // Paired with the removal in OnHide so hidden instances stop reacting to rune changes.
        PluginMM.rune.model.RuneItemUpdateEvent += UpdateUI;
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.rune.model.RuneItemUpdateEvent -= UpdateUI;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // Accepts only ids that start with "rune_cell" or "lock", the two cell kinds that carry a
        // RuneItem via SetData.
        if (id.IndexOf("rune_cell") != 0 && id.IndexOf("lock") != 0) return;
        RuneItem rune = _cur_sender.GetData() as entity.RuneItem;
        if (rune == null) return;
        if (rune.ch_equip_id != 0) //镶嵌
        {
            // Passes the root logic's gcid so the tip shows the viewed role's rune.
            RuneTipsPanel.Show(rune.ch_equip_id, rune.equip_id, ObjUtils.GetGcid(GetRootLogic())); //弹出只读符文界面
        }
        else if (ObjUtils.IsSelfRole(GetRootLogic()))
        {
            int bar_id = _pet_main_panel.GetSelectedChPet().client_in_bar_id;
            _rune_ctrl.ShowRuneDressPanel(bar_id, rune.equip_sort_id);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSelectedCPet(ChPet ch_pet)
    {
        UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateUI()
    {
        // The event stays subscribed only between OnShow and OnHide, but this guard still skips
        // work whenever the panel is not visible.
        if (!Visible) return; //fix bug:在其他界面时忽然收到这条消息
        ulong gcid = ObjUtils.GetGcid(GetRootLogic());
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        GameObject panel_pet_info = FindChild("@panel_info/pet_info", false, true);
        GameObject panel_suit_info = FindChild("suit_info", false, true);
        // An id of zero or less counts as no pet: both info panels are hidden and nothing else is
        // filled.
        if (ch_pet == null || ch_pet.id <= 0)
        {
            panel_pet_info.SetActive(false); 
            panel_suit_info.SetActive(false);
            return;
        }
        else
        {
            panel_pet_info.SetActive(true);
            panel_suit_info.SetActive(true);
            UpdateItemBarUI(gcid, ch_pet);
            UpdateSuitInfoUI(gcid, ch_pet);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateItemBarUI(ulong gcid, ChPet ch_pet)
    {
        GameObject panel_rune_bar = FindChild("@panel_info/pet_info", false, true);
        GameObject panel_level = panel_rune_bar.FindChild("rune_level", false, true);

        //未解锁符文cell的隐藏与实现
        panel_rune_bar.FindChild("rune_lock", false, true).SetChildsActiveIfNeed(false);

        //初始化符文栏上的符文图标
        Dictionary<int, RuneItem> RuneDict = PluginMM.other_role.model.GetRuneItems(gcid, ch_pet.client_in_bar_id);
        // Slot keys 1070 to 1075 map to child suffixes 1 to 6; for example 1072 gives "lock3" and
        // "rune_cell3".
        for (int i = 1070; i <= 1075; i++)
        {
            ChEquip equip_info = null;
            // The dictionary indexer throws if any of the six keys is missing, so GetRuneItems
            // must return every slot.
            RuneItem item = RuneDict[i];
            EquipBase base_info = null;

            GameObject go_rune_cell = panel_rune_bar.FindChild("lock" + ((i - 1070) + 1), false, true);
            go_rune_cell.SetData(item);

            GameObject un_lock_bg = panel_rune_bar.FindChild("rune_cell" + ((i - 1070) + 1), false, true);
            // The "rune_cell" child is shown only when a rune is equipped; the "lock" child stays
            // as the click target either way.
            un_lock_bg.SetActive(item.ch_equip_id > 0);
            un_lock_bg.SetData(item);

            GameObject config = panel_level.FindChild("config" + ((i - 1070) + 1), false, true);

            bool is_locked = item.ch_equip_id <= 0;
            if (is_locked)
            {
                config.SetActive(false);
            }
            else
            {
                equip_info = PluginMM.equipControl.model.GetEquipInfo(item.ch_equip_id, item.equip_id, gcid);
                base_info = DB.EquipBaseMap[equip_info.equip_id];
                // Odd qualities round up to the next even number: quality 3 gives floor(2.0)*2 =
                // 4, quality 4 gives floor(2.5)*2 = 4, quality 1 gives 2.
                un_lock_bg.SetSprite("rune_suit_" + RuneConfig.rune_suit_2_pic_id[base_info.suit_id] + "_" + Math.Floor(base_info.quality * 0.5f + 0.5f) * 2);

                // A rune with no level data, or level zero or less, gets no level label.
                bool is_empty_cell = equip_info.rune == null || equip_info.rune.level <= 0;
                if (is_empty_cell)
                {
                    config.SetActive(false);
                }
                else
                {
                    config.SetTextAndActive(equip_info.rune.level + "级");
                }
            }

            // Runs for every slot, locked or not, so each slot's red flag is refreshed too.
            AutoDelAddRedFlag(ch_pet.client_in_bar_id, i, item, gcid);
        }
    }



    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateSuitInfoUI(ulong gcid, ChPet ch_pet)
    {
        // Collects each set id once, in the order the slots are enumerated, so each set's text
        // appears once.
        List<int> check_suit_id = new List<int>(); //查找符文套装id用的
        SafeDictionary<int, EquipBase> base_dict = DB.EquipBaseMap;

        Dictionary<int, RuneItem> RuneDict = PluginMM.other_role.model.GetRuneItems(gcid, ch_pet.client_in_bar_id);
        foreach (int index in RuneDict.Keys)
        {
            RuneItem r_item = RuneDict[index];
            // Empty slots have no base item and add nothing to any set.
            if (r_item.ch_equip_id <= 0) continue;
            EquipBase r_info = base_dict[r_item.equip_id];
            if (r_info.suit_id > 0 && !check_suit_id.Contains(r_info.suit_id))
            {
                check_suit_id.Add(r_info.suit_id);
            } 
        }

        // Quality counts for the pet's runes; they set both the bonus multiplier and the text
        // color of each tier.
        Dictionary<int, Dictionary<int, int>> rune_quality_stats = _rune_ctrl.GetRuneQualityStats(ch_pet.client_in_bar_id, gcid);

        string suit_info_text = "";
        foreach (int suit_id in check_suit_id)
        {
            int suit_cout = 0, suit_level = 0;

            // suit_level and suit_cout are filled by reference; suit_cout is the number of pieces
            // of this set.
            EquipSuitBase suit_info = EquipUtils.GetEquipSuitInfoForRune(suit_id, ref suit_level, ref suit_cout, gcid, ch_pet.client_in_bar_id);

            int color_quality = 0;
            //两件套套装
            if (suit_info.effect_values1 != null && suit_cout >= 2)
            {
                double change_val = RuneUtils.GetRuneSuitMultiByQuality(suit_info, rune_quality_stats, 2, out color_quality);
                    
                UnityEngine.UI.TextStyleId StyleId = EntityUtils.GetColorStyleByQuality(color_quality);

                string suit_two_intro = suit_info.suit_2_intro;
     
                foreach (DictionaryEntry e in suit_info.effect_values1)
                {
                    double val = Convert.ToDouble(e.Value) * change_val;
                    // Each "val.<key>_percent" placeholder becomes the scaled value times 100 with
                    // a percent sign, and "_did" becomes the raw value; a value of 0.2 prints as
                    // "20%".
                    suit_two_intro = suit_two_intro.Replace("val." + e.Key + "_percent", (val * 100) + "%");
                    suit_two_intro = suit_two_intro.Replace("val." + e.Key + "_did", val.ToString());
                }
                suit_info_text += HtmlUtils.SetColor(suit_info.suit_2_title + ":" + suit_two_intro + "\n", StyleId);
            }
            //四件套套装
            if (suit_info.effect_values1 != null && suit_cout >= 4)
            {
                double change_val = RuneUtils.GetRuneSuitMultiByQuality(suit_info, rune_quality_stats, 4, out color_quality);
                UnityEngine.UI.TextStyleId StyleId = EntityUtils.GetColorStyleByQuality(color_quality);

                string suit_four_intro = suit_info.suit_4_intro;

                foreach (DictionaryEntry e in suit_info.effect_values3)
                {
                    double val = Convert.ToDouble(e.Value) * change_val;
                    // Replaced before the plain "val." form because "val.<key>_percent" is a
                    // substring of "rval.<key>_percent"; reversed, the plain replace would consume
                    // it and leave a stray "r". A value of 0.2 shows here as "80%".
                    suit_four_intro = suit_four_intro.Replace("rval." + e.Key + "_percent", ((1 - val) * 100) + "%");
                    suit_four_intro = suit_four_intro.Replace("val." + e.Key + "_percent", (val * 100) + "%");
                    suit_four_intro = suit_four_intro.Replace("val." + e.Key + "_did", val.ToString());
                }
                suit_info_text += HtmlUtils.SetColor(suit_info.suit_4_title + ":" + suit_four_intro + "\n", StyleId);
            }
            //六件套套装
            if (suit_info.effect_values1 != null && suit_cout >= 6)
            {
                double change_val = RuneUtils.GetRuneSuitMultiByQuality(suit_info, rune_quality_stats, 6, out color_quality);
                UnityEngine.UI.TextStyleId StyleId = EntityUtils.GetColorStyleByQuality(color_quality);

                string suit_six_intro = suit_info.suit_2_intro;

                foreach (DictionaryEntry e in suit_info.effect_values5)
                {
                    double val = Convert.ToDouble(e.Value) * change_val;
                    suit_six_intro = suit_six_intro.Replace("val." + e.Key + "_percent", (val * 100) + "%");
                    suit_six_intro = suit_six_intro.Replace("val." + e.Key + "_did", val.ToString());
                }
                suit_info_text += HtmlUtils.SetColor(suit_info.suit_2_title + ":" + suit_six_intro + "\n", StyleId);
            }
        }
        // A pet with no active set tier gets the localized "no set" string.
        if (String.IsNullOrEmpty(suit_info_text))
        {
            suit_info_text = Lang.GetString("rune_no_suit");
        }

        GameObject pai_label = FindChild("label_color", false, true);
        // TrimEnd drops the newline added after the last tier line.
        pai_label.SetText(suit_info_text.TrimEnd()); 
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AutoDelAddRedFlag(int bar_id, int equip_sort_id, RuneItem rune_item, ulong gcid)
    {
        // Red flags are shown only for the player's own role; for other roles every flag cell is
        // hidden.
        GameObject panel_info = FindChild("@panel_info", false, true);

        GameObject rune_cell = panel_info.FindChild("rune_bar/rune_cell" + (equip_sort_id - 1070 + 1), false, true);

        if (!ObjUtils.IsSelfRole(gcid))
        {
            rune_cell.SetActive(false);
            return;
        }

        //auto/del equip item red flag
        rune_cell.SetActive(_rune_ctrl.IsEnDressOrBetterRune(bar_id, equip_sort_id));
    }
}
