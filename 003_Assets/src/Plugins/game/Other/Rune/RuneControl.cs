/*
 * Ties rune data to the UI. OnAppInit subscribes to pet, rune and package events: loading all pets
 * triggers a rune info request, and each rune get, rune update or package update recomputes the
 * rune red dot. The dress panel and upgrade-select panel are created when needed and reused, and
 * callers query their state. The other methods read bar dictionaries keyed by slot sort ids 1070
 * to 1075, either from this model or from PluginMM.other_role. From them they decide red dots and
 * dressed state, sum rune sub-effect and suit percentages, and count suit qualities through
 * DB.EquipBaseMap.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using entity;
using UnityEngine;
using UnityEngine.UI;

using mygui2;

public partial class RuneControl : Control {
	public RuneModel model;
	private RuneDressPanel _rune_dress_panel;
	public RuneUpSelPanel rune_up_sel_panel;

	public override void OnAppInit ()
    {
		// The select panel is built here. GetSelEatEquipsInfo and OnClickAutoSelEatEquips use it
		// without a null check, so they depend on this having run.
		this.rune_up_sel_panel = new RuneUpSelPanel();
		// All three handlers below go to the same red-dot recompute.
		PluginMM.pet.model.OnGetAllPets += OnGetAllPets;
        PluginMM.rune.model.RuneItemsGetEvent += this.AddDelRuneDressRedFlag;
        PluginMM.rune.model.RuneItemUpdateEvent += this.AddDelRuneDressRedFlag;
        PluginMM.packageControl.model.OnPackageItemUpdate += this.AddDelRuneDressRedFlag;
    }

    private void OnGetAllPets()
    {
        this.model.SendGetRuneInfo();
    }

    public void ShowRuneDressPanel(int bar_id, int equip_sort_id)
    {
		if (this._rune_dress_panel == null) {
			this._rune_dress_panel = new RuneDressPanel();
		}
		// The bar id is taken only when the panel is hidden. Calling again while it is visible
		// switches the slot but keeps the current bar.
		if (this._rune_dress_panel.IsShow == false) {
			this._rune_dress_panel.now_bar_id = bar_id;
		}
		this._rune_dress_panel.now_equip_sort_id = equip_sort_id;
		ShowPanel(ref this._rune_dress_panel);
	}

	public RuneUpSelPanel ShowRuneUpSelPanel(List<BaowuUpEquipItemData> sel_eat_equips_info)
	{
		if (this.rune_up_sel_panel == null)
			this.rune_up_sel_panel = new RuneUpSelPanel();
		// A new list is built, so adding or removing entries in the panel does not change the
		// caller's list.
		this.rune_up_sel_panel.sel_eat_equips_info = new List<BaowuUpEquipItemData>(sel_eat_equips_info.ToArray());
		ShowPanel(ref this.rune_up_sel_panel);
		return this.rune_up_sel_panel;
	}

	public int GetShowDressPanelBarId()
	{
		// A result of -1 means no dress panel exists or it is hidden.
		bool flag = (this._rune_dress_panel == null || this._rune_dress_panel.IsShow == false);
		if (flag) {
			return -1;
		}
		int result = this._rune_dress_panel.now_bar_id;
		return result;
	}

	public bool IsShowUpgradeSelPanel()
	{
		return this.rune_up_sel_panel != null && this.rune_up_sel_panel.IsShow;
	}

	public List<BaowuUpEquipItemData> GetSelEatEquipsInfo()
	{
		return this.rune_up_sel_panel.sel_eat_equips_info;
	}

	public void AddDelRuneDressRedFlag()
	{
		bool flag2 = false;
		// When function 162 is closed, flag2 stays false and the red dot is removed.
		bool flag = !PluginMM.func_open.IsFuncOpen(162);
		if (!flag) {
			int num = 3;
			// Bars 0 to 2 are checked. A bar counts only if GetCPidByBarId gives a positive id for
			// it, and the loop stops at the first bar that qualifies.
			for (int i = 0; i < num; i++) {
                if (PluginMM.pet.GetCPidByBarId(i, 0) > 0 && this.IsEnDressOrBetterRune(i))
                {
                    flag2 = true;
                    break;
                }
            }
		}
		bool flag3 = flag2;
		if (flag3) {
			// The dot is drawn at offset (-14, -19) on the rune entry.
			UILogic.AddFlag (new CommandImp (FlagID.FUNC_RUNE), FlagType.RedDot, null, false, -14f, -19f);
		} else {
			UILogic.RemoveFlag(new CommandImp(FlagID.FUNC_RUNE));
		}
	}

	public bool IsEnDressOrBetterRune(int bar_id)
    {
        // Six slot sort ids, 1070 to 1075 inclusive, are checked in order, and the first hit
        // returns true.
        int qsjq_equip_sort_id = 1070;
        for (int qsjq_index = qsjq_equip_sort_id;
            qsjq_index <= 1075; qsjq_index++)
        {
            if (IsEnDressOrBetterRune(bar_id, qsjq_index))
            {
                return true;
            }
        }
        return false;
    }

	public bool IsEnDressOrBetterRune(int bar_id, int equip_sort_id)
    {
        bool result = false;
        // A filled slot (ch_equip_id > 0) always gives false. An empty slot gives true only if the
        // package owns an equip with that sort id. No comparison against the dressed rune is made.
        RuneItem rune_item = model.GetRuneItemByBidAndEsort(bar_id, equip_sort_id);

        bool has_rune = rune_item.ch_equip_id > 0;
        if (!has_rune)
        {
            result = PluginMM.packageControl.model.IsOwnEquipByEquipSortId(equip_sort_id);
        }
        return result;
    }

	public bool isEnAutoEatRune(EquipBase equip_base)
	{
		return this.model.IsAutoSelSetRune(equip_base);
	}

	public void OnClickAutoSelEatEquips (ref List<BaowuUpEquipItemData> sel_eat_equips_info)
	{
		this.rune_up_sel_panel.OnClickAutoSelEatEquips(ref sel_eat_equips_info);
	}

	public bool IsOwnEnEatRune()
	{
		Dictionary<int, List<ChItemPackage>> dictionary = PluginMM.packageControl.model.packageTypeDic;
		// Only package type 20 is checked. If it is missing, the result is false.
		List<ChItemPackage> list = (!dictionary.ContainsKey(20)) ? null : dictionary [20];
		bool flag = list == null;
		bool result;
		if (flag) {
			result = false;
		} else {
			foreach (ChItemPackage current in list)
            {
                // The first entry with both a positive stack_num and a positive equip_id makes the
                // result true. Any other entry is skipped.
                bool flag2 = current.stack_num <= 0 || current.equip_id <= 0;
                if (!flag2)
                {
                    result = true;
                    return result;
                }
            }
            result = false;
		}
		return result;
	}

	public bool IsDressedRune(int bar_id)
    {
        bool result = false;
        // Slots come from PluginMM.other_role with id 0, not from this.model, and each of keys
        // 1070 to 1075 is read by index.
        Dictionary<int, RuneItem> rune_items = PluginMM.other_role.model.GetRuneItems(0, bar_id);

        for (int rune_index = 1070; rune_index <= 1075; rune_index++)
        {
            RuneItem rune_item = rune_items[rune_index];
            bool has_rune = rune_item.ch_equip_id > 0;
            if (has_rune)
            {
                return true;
            }
        }
        return result;
    }

	public bool IsOpenRuneStrong()
    {
        bool result = false;
        const int max_bar_num = 12;
        if (PluginMM.func_open.IsFuncOpen(162))
        {
            // The bound is inclusive, so bars 0 to 12 (13 bars) are checked, and only while
            // function 162 is open.
            for (int i = 0; i <= max_bar_num; i++)
            {
                if (this.IsDressedRune(i))
                {
                    result = true;
                    break;
                }
            }
        }

        return result;
    }

    public Effects GetEffectsPercValues()
    {
        Effects result = new Effects();
        // For bars 0 to 2, each filled slot's sub_effect_values are turned into percentages and
        // summed. Slots without sub effects add nothing. Suit bonuses are added last.
        for (int bar_id = 0; bar_id <= 2; bar_id++)
        {
            Dictionary<int, RuneItem> item_dic = model.rune_item_bars_dic[bar_id];

            for (int index = 1070; index <= 1075; index++)
            {
                RuneItem rune_item = item_dic[index];
                bool has_rune = rune_item.ch_equip_id > 0;
                if (has_rune)
                {
                    ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(rune_item.ch_equip_id, rune_item.equip_id);
                    bool en_wash = ch_equip.rune.sub_effect_values != null;
                    if (en_wash)
                    {
                        EntityUtils.EntityObjSum<Effects>(ref result, EntityUtils.GetEffectsPercValues(ch_equip.rune.sub_effect_values));
                    }
                }
            }
        }
        GetSuitEffectValues(ref result);
        
        return result;
    }

    public Effects GetSuitEffectValues(ref Effects effect_percs)
    {
        SafeDictionary<int, EquipBase> equip_base_dict = DB.EquipBaseMap;
        for (int bar_id = 0; bar_id <= 2; bar_id++)
        {
            Dictionary<int, RuneItem> item_dic = model.rune_item_bars_dic[bar_id];
            // Suit ids are collected per bar without duplicates, so each suit's bonus is applied
            // at most once per bar even when several slots share it.
            List<int> suit_ids = new List<int>();

            foreach (int index in item_dic.Keys)
            {
                RuneItem rune_item = item_dic[index];
                bool has_rune = rune_item.ch_equip_id > 0;
                if (has_rune)
                {
                    EquipBase equip_base = equip_base_dict[rune_item.equip_id];
                    bool has_suit_id = equip_base.suit_id > 0;
                    if (has_suit_id)
                    {
                        if (!suit_ids.Contains(equip_base.suit_id))
                        {
                            suit_ids.Add(equip_base.suit_id);
                        }
                    }
                }
            }

            foreach (int suit_id in suit_ids)
            {
                int min1 = 0, min2 = 0;
                // min2 is filled by GetEquipSuitInfoForRune. With min2 = 4, effect_values1 and
                // effect_values3 are added. With min2 = 6, effect_values1, effect_values5 and
                // effect_values3 are added. Below 2, nothing is added. Both blocks need
                // effect_values1 to be non-null.
                EquipSuitBase equip_suit_base = EquipUtils.GetEquipSuitInfoForRune(suit_id, ref min1, ref min2, 0, bar_id);
                if (min2 >= 2 && equip_suit_base.effect_values1 != null)
                {
                    EntityUtils.EntityObjSum<Effects>(ref effect_percs, equip_suit_base.effect_values1);
                    if (min2 == 6)
                    {
                        EntityUtils.EntityObjSum<Effects>(ref effect_percs, equip_suit_base.effect_values5);
                    }
                }
                if (min2 >= 4 && equip_suit_base.effect_values1 != null)
                {
                    EntityUtils.EntityObjSum<Effects>(ref effect_percs, equip_suit_base.effect_values3);
                }
            }
        }

        // The sums go into the ref argument, and the same object is returned.
        return effect_percs;
    }

    public Dictionary<int, Dictionary<int, int>> GetRuneQualityStats(int bar_id, ulong gcid = 0)
    {
        // Slots come from the other_role model for gcid, which defaults to 0. Only filled slots
        // whose equip has a positive suit_id are counted.
        Dictionary<int, RuneItem> rune_items = PluginMM.other_role.model.GetRuneItems(gcid, bar_id);
        Dictionary<int, Dictionary<int, int>> quality_num_dict = new Dictionary<int, Dictionary<int, int>>();
        SafeDictionary<int, EquipBase> equip_base_dict = DB.EquipBaseMap;

        foreach (int index in rune_items.Keys)
        {
            RuneItem rune_item = rune_items[index];
            if (rune_item.ch_equip_id > 0)
            {
                EquipBase equip_base = equip_base_dict[rune_item.equip_id];
                if (equip_base.suit_id > 0)
                {
                    Dictionary<int, int> temp_quality_dict;
                    if (quality_num_dict.ContainsKey(equip_base.suit_id))
                        temp_quality_dict = quality_num_dict[equip_base.suit_id];
                    else
                    {
                        temp_quality_dict = new Dictionary<int, int>();
                        quality_num_dict[equip_base.suit_id] = temp_quality_dict;
                    }
                    // Counts build up across qualities. Each rune adds one to every level from 1
                    // up to its own quality. Example: two runes of one suit with qualities 2 and 3
                    // give {1:2, 2:2, 3:1}, so entry q is the number of runes of that suit with
                    // quality at least q.
                    for (int i = 1; i <= equip_base.quality; ++i)
                    {
                        temp_quality_dict[i] = (temp_quality_dict.ContainsKey(i) ? temp_quality_dict[i] : 0) + 1;
                    }
                }
             }
        }

        return quality_num_dict;
    }

    public bool IsDressedSuitById(int bar_id, int suit_id, int exclude_equip_sort_id = 0)
    {
        // Unlike IsDressedRune, this reads this.model's bars and checks every slot key the bar
        // holds.
        Dictionary<int, RuneItem> rune_items = model.rune_item_bars_dic[bar_id];

        SafeDictionary<int, EquipBase> equip_base_dict = DB.EquipBaseMap;
        foreach (int index in rune_items.Keys)
        {
            RuneItem rune_item = rune_items[index];
            if (rune_item.ch_equip_id > 0)
            {
                EquipBase equip_base = equip_base_dict[rune_item.equip_id];
                if (equip_base.suit_id == suit_id)
                {
                    // An exclude value of 0 means nothing is excluded. Any other value ignores the
                    // slot with that equip_sort_id, so a match only in that slot returns false.
                    if (exclude_equip_sort_id != 0)
                    {
                        if (exclude_equip_sort_id != rune_item.equip_sort_id)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
}
