/*
 * Decides whether the equip-chaos button carries a red flag. After init, it rechecks whenever
 * character equips arrive or package items change, by scanning the equip bar. An equip counts only
 * if some attribute is below 80% of its quality's maximum and the player holds at least 10 of the
 * chaos book mapped to that quality. Both bool fields are reset on restart.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;

partial class EquipChaosControl:Control
{
	public EquipChaosModel model;
	/// <summary>
	/// When true, AddDelChaosRedFlag skips the scan and therefore removes the flag.
	/// </summary>
	public bool is_already_red_flaged = false;
	public bool is_chaos_done_one = false;
	
	public override void OnAppInit ()
	{
		// Both subscriptions lead to the same full recheck in AddDelChaosRedFlag.
		PluginMM.equipControl.model.OnGetChEquips += OnGetChEquips;
		PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
	}
	public override void OnRestart ()
	{
		is_already_red_flaged = false;
		is_chaos_done_one = false;
	}
	void OnGetChEquips()
	{
		AddDelChaosRedFlag();
	}
	void OnPackageItemUpdate()
	{
		AddDelChaosRedFlag();
	}
	public void AddDelChaosRedFlag()
	{
		bool is_all_max = false;
		// Feature 22 gates the scan; if it is closed or the flag was already set, is_all_max stays
		// false and the flag is removed below.
		if (PluginMM.func_open.IsFuncOpen(22) && !is_already_red_flaged)
		{
			// Book counts are cached per quality, so equips that share a quality query the package
			// only once per scan.
			Dictionary<int, int> quality_book_num = new Dictionary<int, int>();
			var ch_item_bar_dic = PluginMM.equipBarControl.model.chItemBarDic;
			
			var equip_base_map = DB.EquipBaseMap;
			List<int> quality2chaos_book_eid = EquipConfig.quality2chaos_book_eid;
			EquipModel equip_model = PluginMM.equipControl.model;
			foreach (var ch_equip_id in ch_item_bar_dic.Keys)
			{
				ChItemBar equip_bar = ch_item_bar_dic[ch_equip_id];
				// Skips bar keys above 10 and slots that have no equip or no character-equip id.
				if (ch_equip_id > 10 || equip_bar.equip_id <= 0 || equip_bar.ch_equip_id <= 0)
					continue;
					
				ChEquip ch_equip = equip_model.GetEquipInfo(equip_bar.ch_equip_id, equip_bar.equip_id, 0);
				if (isChaosAllReachPurple(ch_equip))
					continue;
				
				EquipBase equip_base = equip_base_map[equip_bar.equip_id];
				int quality = equip_base.quality;
				
				if (!quality_book_num.ContainsKey(quality))
				{
					int chaos_book_num = PluginMM.packageControl.model.GetEquipNumberByID(quality2chaos_book_eid[quality]);
					quality_book_num[quality] = chaos_book_num;
				}
				
				int holding_num = quality_book_num[quality];
				// One qualifying equip is enough: holding 12 books of its quality sets the flag
				// and ends the scan, while holding 9 moves on to the next equip.
				if (holding_num >= 10)
				{
					is_all_max = true;
					break;
				}
			}
		}
		
		if (is_all_max)
		{
			mygui2.UILogic.AddFlag(CommonUtils.GetText2(TEXT.EQUIP_CHAOS_BTN));
		}
		else
		{
			mygui2.UILogic.RemoveFlag(CommonUtils.GetText2(TEXT.EQUIP_CHAOS_BTN));
		}
	}
	public bool isChaosAllReachMaxValue(ChEquip ch_equip)
	{
		List<EquipAttrEffect> addi_effect_values = ch_equip.addi_effect_values;
		if (addi_effect_values == null || addi_effect_values.Count == 0)
			return false;
		
		EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
		int quality = equip_base.quality;
		bool is_all_max = true;
		foreach (var eae in addi_effect_values)
		{
			var kv = EntityUtils.GetEntityFirstNo0KV(eae);
			if (kv.Value < EquipUtils.GetEquipAddiMaxValue(kv.Key, quality))
			{
				is_all_max = false;
				break;
			}
		}
		
		return is_all_max;
	}
	public bool isChaosAllReachPurple(ChEquip ch_equip)
	{
		List<EquipAttrEffect> addi_effect_values = ch_equip.addi_effect_values;
		if (addi_effect_values == null || addi_effect_values.Count == 0)
			return false;
		
		EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
		int quality = equip_base.quality;
		bool is_all_max = true;
		foreach (var eae in addi_effect_values)
		{
			var kv = EntityUtils.GetEntityFirstNo0KV(eae);
			// An attribute counts as reached at 80% of its max: with a max of 100, a value of 80
			// passes and 79 fails.
			if (kv.Value < EquipUtils.GetEquipAddiMaxValue(kv.Key, quality) * 0.8)
			{
				is_all_max = false;
				break;
			}
		}
		
		return is_all_max;
	}
	public bool isHasRedFlag(ChEquip ch_equip)
	{
		// Applies the bar scan's test to a single equip: not all attributes at 80%, and at least
		// 10 books of its quality held.
		bool is_all_purple = isChaosAllReachPurple(ch_equip);
		if (is_all_purple)
			return false;

		EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
		int quality = equip_base.quality;

		int holding_num = PluginMM.packageControl.model.GetEquipNumberByID(EquipConfig.quality2chaos_book_eid[quality]);
		bool is_quality_enough = (holding_num >= 10);
		
		if (!is_quality_enough)
			return false;
		
		return true;
	}
}
