/*
 * Keeps the client-side state for equipment chaos and sends its two requests. SendEquipChaos asks
 * for a roll and SendEquipChaosConfirm answers it with is_replace; both copy the ids from the
 * given ChItemBar. InitAddiEffectsItemDatas turns an equipment's additional and chaos effect
 * values into display lists in which luck entries keep their chosen slots. OnRestart empties those
 * lists but keeps the list objects.
 */
using System.Collections.Generic;
using entity;

class EquipChaosModel:Model
{
	public EquipChaosControl control;
	
	public List<EquipChaosItemData> addi_effect_item_datas;
	public List<EquipChaosItemData> chaos_effect_item_datas;
	public override void OnAppInit()
	{
	}
	public override void OnRestart()
	{
		if (addi_effect_item_datas != null)
			addi_effect_item_datas.Clear();
		if (chaos_effect_item_datas != null)
			chaos_effect_item_datas.Clear();
	}
	public void SendEquipChaos(int order_by, ChItemBar ch_item_bar, List<int> arr_luck_idx, bool is_force_chaos)
	{
		PackChEquip.C2M_CH_EQUIP_CHAOS pkg = new PackChEquip.C2M_CH_EQUIP_CHAOS();
		pkg.ch_equip_id = ch_item_bar.ch_equip_id;
		pkg.equip_id = ch_item_bar.equip_id;
		pkg.is_force_chaos = is_force_chaos;
		pkg.order_by = order_by;
		pkg.arr_luck_idx = arr_luck_idx;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_CHAOS, pkg);
	}
	public void SendEquipChaosConfirm(int order_by, ChItemBar ch_item_bar, bool is_replace)
	{
		PackChEquip.C2M_CH_EQUIP_CHAOS_CONFIRM pkg = new PackChEquip.C2M_CH_EQUIP_CHAOS_CONFIRM();
		pkg.ch_equip_id = ch_item_bar.ch_equip_id;
		pkg.equip_id = ch_item_bar.equip_id;
		pkg.is_replace = is_replace;
		pkg.order_by = order_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_CHAOS_CONFIRM, pkg);
	}
	public void InitAddiEffectsItemDatas(ChEquip ch_equip, List<EquipChaosItemData> luck_item_datas)
	{
		EquipBase equip_base = DB.EquipBaseMap[ch_equip.equip_id];
		// Both lists use the same luck entries, so a pinned slot applies to the additional list
		// and the chaos list alike.
		addi_effect_item_datas = toAddiEffectsItemDatas(ch_equip.addi_effect_values, equip_base, luck_item_datas);
		chaos_effect_item_datas = toAddiEffectsItemDatas(ch_equip.chaos_effect_values, equip_base, luck_item_datas);
	}
	List<EquipChaosItemData> toAddiEffectsItemDatas(List<EquipAttrEffect> addi_effect_values, EquipBase equip_base, List<EquipChaosItemData> luck_item_datas)
	{
		// Maps 1-based display slot to item. Add throws on a repeated slot, so luck entries need
		// distinct show_order_by values.
		Dictionary<int, EquipChaosItemData> show_order_2luck_idt = new Dictionary<int, EquipChaosItemData>();
		List<EquipChaosItemData> chaos_item_datas = new List<EquipChaosItemData>();
		// Returns before luck_item_datas is read, so luck entries have no effect when there are no
		// effect values.
		if (addi_effect_values == null || addi_effect_values.Count == 0)
			return chaos_item_datas;
		
		for (int i = 1; i <= addi_effect_values.Count; i++)
		{
			EquipAttrEffect eae = addi_effect_values[i-1];
			
			var kv = EntityUtils.GetEntityFirstNo0KV(eae);
			int quality = EquipUtils.GetAddiEffectQuality(kv.Key, kv.Value, equip_base.quality);
			EquipChaosItemData eai_data = new EquipChaosItemData(i, quality, kv);
			chaos_item_datas.Add(eai_data);
		}
		
		for (int i = 0; i < luck_item_datas.Count; i++)
		{
			EquipChaosItemData li_data = luck_item_datas[i];
			// A luck entry's order_by selects the item at index order_by-1 of the newly built list
			// and places it in slot show_order_by.
			show_order_2luck_idt.Add(li_data.show_order_by, chaos_item_datas[li_data.order_by-1]);
		}
		
		// Free slots are filled in rising order with the first unplaced item, matched by
		// reference. With three effects and one luck entry (order_by 3, show_order_by 1), slot 1
		// gets item 3, slot 2 item 1 and slot 3 item 2.
		for (int i = 1; i <= chaos_item_datas.Count; i++)
		{
			if (!show_order_2luck_idt.ContainsKey(i))
			{
				for (int j = 0; j < chaos_item_datas.Count; j++)
				{
					if (!show_order_2luck_idt.ContainsValue(chaos_item_datas[j]))
					{
						show_order_2luck_idt.Add(i, chaos_item_datas[j]);
						break;
					}
				}
			}
		}

		List<EquipChaosItemData> chaos_item_datas_in_order = new List<EquipChaosItemData>();
		for (int i = 1; i <= chaos_item_datas.Count; i++)
		{
			EquipChaosItemData cid = show_order_2luck_idt[i];
			// Writes the final slot back onto the item so callers can read its display position.
			cid.show_order_by = i;
			chaos_item_datas_in_order.Add(cid);
		}
		
		return chaos_item_datas_in_order;
	}
	/// <summary>
	/// Puts higher chaos_quality first. On equal quality it returns 0 only when the effect keys
	/// match, and 1 otherwise.
	/// </summary>
	int AddiEffectValuesSortCmp(EquipChaosItemData a, EquipChaosItemData b)
	{
		int a_quality_value = a.chaos_quality;
		int b_quality_value = b.chaos_quality;
		int return_value;
		if (a_quality_value < b_quality_value)
		{
			return_value = 1;
		}
		else if (a_quality_value > b_quality_value)
		{
			return_value = -1;
		}
		else
		{
			return_value = a.effect_type_value.Key != b.effect_type_value.Key ? 1 : 0;
		}
		return return_value;
	}
}
