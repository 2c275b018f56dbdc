/*
 * Static helpers for trade listings: they map an equipment's sort id and function type to a trade
 * type id by scanning DB.TradeTypeBaseList, rebuild a ChEquip from a JSON string, and format the
 * time left before a sale expires. Each GetTradeTypeBaseId overload ends in the three-argument
 * version. DecodeJsonEquip parses the JSON twice: once for plain properties, and once through
 * GetTradeEquipAddiEffects for the effect list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public static class TradeUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetJishouNeedSilver()
	{
		return 5000;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTradeTypeBaseId(entity.EquipBase equip_base)
	{
		return GetTradeTypeBaseId(equip_base.equip_sort_id, equip_base.function_type);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTradeTypeBaseId(int equip_sort_id, int function_type)
	{
		entity.TradeTypeBase trade_type_base_out = null;
		return GetTradeTypeBaseId(equip_sort_id, function_type, out trade_type_base_out);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTradeTypeBaseId(int equip_sort_id, int function_type, out entity.TradeTypeBase trade_type_base_out)
	{
		trade_type_base_out = null;
		// flag2 is false only for sort ids 1020 through 1023, so all four are looked up as 1020
		// (for example, 1022 becomes 1020).
		bool flag2 = equip_sort_id < 1020 ? true : (equip_sort_id > 1023);
		if (!flag2)
			equip_sort_id = 1020;

		// The first matching entry wins, so list order decides between duplicates. An entry whose
		// equip_base_sort_id is not 2 matches on sort id alone; one with 2 must also list
		// function_type in daoju_function_types.
		for (int i = 0; i < DB.TradeTypeBaseList.Count; ++i)
		{
			entity.TradeTypeBase trade_type = DB.TradeTypeBaseList[i];
			if (trade_type.equip_sort_id != equip_sort_id)
				continue;
			if (trade_type.equip_base_sort_id != 2)
			{
				trade_type_base_out = trade_type;
				return trade_type.id;
			}
			List<int> function_types = ConvertUtils.ArrayToList<int>(trade_type.daoju_function_types);
			if (function_types.Contains(function_type))
			{
				trade_type_base_out = trade_type;
				return trade_type.id;
			}
		}
		// When nothing matches, the result is 0 and the out value stays null.
		return 0;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<entity.EquipAttrEffect> GetTradeEquipAddiEffects(string equip_json)
	{
		List<entity.EquipAttrEffect> addi_effect_values = new List<entity.EquipAttrEffect>();
		Hashtable ht = MiniJSON.JsonDecode(equip_json) as Hashtable;
		// If the key is absent, an empty list is returned.
		if (ht.ContainsKey("addi_effect_values"))
		{
			ArrayList attr_list = ht["addi_effect_values"] as ArrayList;
			for (int k = 0; k < attr_list.Count; ++k)
			{
				entity.EquipAttrEffect attr_effect = new entity.EquipAttrEffect();
				ConvertUtils.SetProperty(attr_effect, attr_list[k] as Hashtable);
				addi_effect_values.Add(attr_effect);
			}
		}
		return addi_effect_values;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static entity.ChEquip DecodeJsonEquip(string equip_json)
	{
		entity.ChEquip equip = new entity.ChEquip();
		Hashtable ht = MiniJSON.JsonDecode(equip_json) as Hashtable;
		// The two excluded keys are skipped here; addi_effect_values is filled on the next line.
		ConvertUtils.SetProperty(equip, ht, null, new List<string> { "addi_effect_values", "extra_tags" });
		equip.addi_effect_values = GetTradeEquipAddiEffects(equip_json);
		return equip;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string FormatTradeEquipExpireTime(int sale_expire)
	{
		int temp;
	    return FormatTradeEquipExpireTime(sale_expire, out temp);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string FormatTradeEquipExpireTime(int sale_expire, out int leave_sec)
	{
	    // Server time is turned from milliseconds into seconds to match sale_expire. Anything
	    // under 60, including a negative value once the sale has expired, shows a red 1 minute.
	    // Division truncates, so 3599 shows 59 minutes and 7300 shows 2 hours.
	    leave_sec = sale_expire - (int)(TimeUtils.GetServerTimeMs() / 1000);
		string str_time;
		if(leave_sec < 60)
			str_time = "<color=red>1" + Lang.GetString("Core_Big_Minute_3899");
		else if(leave_sec < 3600)
			str_time = (leave_sec / 60) + Lang.GetString("Core_Big_Minute_3899");
		else
			str_time = (leave_sec / 3600) + Lang.GetString("Core_Big_Hour_3414");
	    return str_time;
	}
}
