/*
 * Derives equipment display and rule values from the static DB tables and live models:
 * refine-level caps, sort weights, joined names, expiry text, class-specific box contents and
 * jewel bless bonuses. The two refine-cap lookups share one pattern: a static cache is filled from
 * DB.EquipJinglianBaseList on the first call that finds it empty, and later calls only read it.
 * Lookups that find no match return 0, an empty string or the input id instead of failing.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using entity;
using UnityEngine;
using System.Linq;

public static partial class EquipUtils
{
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetBWJinglianMaxLev(int equip_sort_id, int quality)
	{
		int num = 0;
		// The cache is filled only while empty, so an empty DB list leaves it empty and the scan
		// is retried on every call; rows added to the DB after the first fill are not picked up.
		if (_sort_id2jinglian_max_lev.Count == 0)
		{
			List<EquipJinglianBase> equipJinglianBaseList = DB.EquipJinglianBaseList;
			if (equipJinglianBaseList.Count > 0)
			{
				foreach (EquipJinglianBase item in equipJinglianBaseList)
				{
					int equip_sort_id2 = item.equip_sort_id;
					int quality2 = item.quality;
					if (!_sort_id2jinglian_max_lev.ContainsKey(equip_sort_id2))
					{
						_sort_id2jinglian_max_lev[equip_sort_id2] = new Dictionary<int, int>();
					}
					// Keeps the highest jinglian_level per (sort id, quality) pair, e.g. rows (5,
					// 2, 3) and (5, 2, 7) leave 7 for sort 5, quality 2.
					if (!_sort_id2jinglian_max_lev[equip_sort_id2].ContainsKey(quality2) || _sort_id2jinglian_max_lev[equip_sort_id2][quality2] < item.jinglian_level)
					{
						_sort_id2jinglian_max_lev[equip_sort_id2][quality2] = item.jinglian_level;
					}
				}
			}
		}
		if (_sort_id2jinglian_max_lev.ContainsKey(equip_sort_id) && _sort_id2jinglian_max_lev[equip_sort_id].ContainsKey(quality))
		{
			num = _sort_id2jinglian_max_lev[equip_sort_id][quality];
		}
		return num;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetBWJinglianFullLev(int equip_sort_id)
	{
		int result = 0;
		// Same lazy fill as GetBWJinglianMaxLev, but the maximum is taken across every quality of
		// a sort id, so it is at least as large as any per-quality cap for that sort.
		if (_sort_id2jinglian_full_lev.Count == 0)
		{
			List<EquipJinglianBase> equipJinglianBaseList = DB.EquipJinglianBaseList;
			if (equipJinglianBaseList.Count > 0)
			{
				foreach (EquipJinglianBase item in equipJinglianBaseList)
				{
					int equip_sort_id2 = item.equip_sort_id;
					int quality = item.quality;
					if (!_sort_id2jinglian_full_lev.ContainsKey(equip_sort_id2) || _sort_id2jinglian_full_lev[equip_sort_id2] < item.jinglian_level)
					{
						_sort_id2jinglian_full_lev[equip_sort_id2] = item.jinglian_level;
					}
				}
			}
		}
		if (_sort_id2jinglian_full_lev.ContainsKey(equip_sort_id))
		{
			result = _sort_id2jinglian_full_lev[equip_sort_id];
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetZhbeiSortWeigth(int itembar_order_by)
	{
		int result = 0;
		// Fixed order-to-weight table; several orders share a weight (11 and 23 both give 1; 17,
		// 18 and 29 give 0), so callers can see ties, and any order not listed gives 0.
		switch (itembar_order_by)
		{
		case 1:
			result = 30;
			break;
		case 2:
			result = 24;
			break;
		case 3:
			result = 28;
			break;
		case 4:
			result = 29;
			break;
		case 5:
			result = 27;
			break;
		case 6:
			result = 25;
			break;
		case 7:
			result = 23;
			break;
		case 8:
			result = 22;
			break;
		case 9:
			result = 26;
			break;
		case 10:
			result = 21;
			break;
		case 11:
			result = 1;
			break;
		case 12:
			result = 2;
			break;
		case 13:
			result = 3;
			break;
		case 14:
			result = 4;
			break;
		case 15:
			result = 6;
			break;
		case 16:
			result = 7;
			break;
		case 17:
			result = 0;
			break;
		case 18:
			result = 0;
			break;
		case 19:
			result = 10;
			break;
		case 20:
			result = 11;
			break;
		case 21:
			result = 12;
			break;
		case 22:
			result = 13;
			break;
		case 23:
			result = 1;
			break;
		case 24:
			result = 2;
			break;
		case 25:
			result = 3;
			break;
		case 26:
			result = 4;
			break;
		case 27:
			result = 5;
			break;
		case 28:
			result = 6;
			break;
		case 29:
			result = 0;
			break;
		case 30:
			result = 5;
			break;
		case 31:
			result = 33;
			break;
		case 32:
			result = 32;
			break;
		case 33:
			result = 31;
			break;
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetJinglianMaxLev(int quality)
	{
		int result = 0;
		// Quality is 1-based, so quality 1 reads index 0; quality 0 or below gives 0, and quality
		// must not exceed the table length.
		if (quality > 0)
		{
			result = EquipConfig.jinglian_zizhi2max_lev[quality - 1];
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetEquipNameList(int[] equip_ids)
	{
		List<string> list = new global::System.Collections.Generic.List<string>();
		for (int i = 0; i < equip_ids.Length; i++)
		{
			int num = equip_ids[i];
			EquipBase equipBase = DB.EquipBaseMap[num];
			list.Add(equipBase.title);
		}
		// An empty id array yields an empty string; otherwise titles keep the array order and are
		// joined with the shared split character.
		string result = string.Join(StringUtils2.GetSplitChar(), list.ToArray());
		
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetBWEquipIdBySortId(int equip_sort_id)
	{
		int result = 0;
		// Returns the id of the first row in list order with this sort id, or 0 when no row has
		// it.
		foreach (EquipBWBase item in DB.EquipBWBaseList)
		{
			if (item.equip_sort_id == equip_sort_id)
			{
				result = item.id;
				break;
			}
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetBaiwuTitleBySortId(int sort_id)
	{
		// The sort id is appended to a fixed key prefix and the combined key is localized.
		return global::Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220006) + sort_id);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static string GetEquipExpireStr(entity.ChEquip ch_equip)
	{
		string text = "";
		EquipBase equipBase = DB.EquipBaseMap[ch_equip.equip_id];
		string result = "";
		// Sort 1011 defers to the equip model's isExpire check and shows only the expired text or
		// nothing; other equipment uses its own use_expire timestamp.
		if (equipBase.equip_sort_id == 1011)
		{
			if (PluginMM.equipControl.model.isExpire(ch_equip, equipBase, 0uL))
			{
				result = global::Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220048));
			}
			else
			{
				result = "";
			}
		}
		else if (ch_equip.use_expire > 0)
		{
			// Server time is in milliseconds and use_expire is compared in seconds, hence the
			// division by 1000.
			int num = (int)(TimeUtils.GetServerTimeMs() / 1000L);
			text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220082);
			int num2 = ch_equip.use_expire - num;
			if (num2 > 0)
			{
				// Whole days left, plus the leftover hours as a fraction: 90000 s gives 1 day;
				// 5000 s gives 0 days and 1.39 hours, shown as 2 after Mathf.Ceil.
				int num3 = num2 / 86400;
				float num4 = num2 % 86400 / 3600f;
				if (num3 <= 0)
				{
					text = text + Mathf.Ceil(num4) + global::Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202800));
				}
				else
				{
					text = text + num3 + global::Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(202716));
				}
				result = text;
			}
			else
			{
				// Zero or negative remaining time produces the same expired text as sort 1011.
				result = global::Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220048));
			}
		}
		else
		{
			// A use_expire of 0 or less means no expiry, so no text is shown.
			result = "";
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static int GetProfEquipIdFromBox(int box_equip_id, int prof)
	{
		int result = 0;
		EquipBase equipBase = DB.EquipBaseMap[box_equip_id];
		bool flag = false;
		// The box's function_value2 entry may be a list indexed by class number or a table keyed
		// by the class number as a string; both lead to an inner table whose key is the equip id.
		if (equipBase.function_value2 != null && equipBase.function_value2.ContainsKey(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220094)))
		{
			Hashtable hashtable = null;
			object obj = equipBase.function_value2[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(220094)];
			if (obj is ArrayList)
			{
				hashtable = ArrayUtils.SafeGet<global::System.Collections.Hashtable>(obj as ArrayList, prof);
			}
			else
			{
				Hashtable hashtable2 = obj as Hashtable;
				hashtable = hashtable2[prof.ToString()] as Hashtable;
			}
			// Only the first key is taken; Hashtable enumeration order is not defined, so this is
			// meaningful when the inner table holds one entry.
			foreach (DictionaryEntry item in hashtable)
			{
				int num = System.Convert.ToInt32(item.Key);
				result = num;
				flag = true;
				break;
			}
		}
		// With no function_value2 entry the box id itself is returned, so callers always get a
		// usable id.
		if (!flag)
		{
			result = box_equip_id;
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static bool IsEMengSublineFirstEquip(int equip_id)
	{
		bool result = false;
		// Membership test against a fixed set of eight equip ids; every other id gives false.
		switch (equip_id)
		{
		case 21010002:
		case 21011302:
		case 21011501:
		case 21010535:
		case 21010014:
		case 21010801:
		case 21010814:
		case 21011702:
			result = true;
			break;
		}
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static double CalcJewelBlessEffectValue(int bless_lev, int jewel_lev, out bool is_has_attrib_xj)
	{
		double result = 0.0;
		is_has_attrib_xj = false;
		Hashtable jewel_lev2max_less_lev = PluginMM.equip_jewel_ctrl.model.jewel_bless_conf.jewel_lev2max_less_lev;
		int num = 0;
		// A jewel level missing from the table gives a cap of 0, so any positive bless level is
		// clamped to 0 and reported as capped.
		if (jewel_lev2max_less_lev.ContainsKey(jewel_lev))
		{
			num = System.Convert.ToInt32(jewel_lev2max_less_lev[jewel_lev]);
		}
		// The flag is set only when the level exceeds the cap; a level equal to the cap is not
		// flagged.
		if (bless_lev > num)
		{
			bless_lev = num;
			is_has_attrib_xj = true;
		}
		double num2 = 0.0008;
		// Each level adds 0.0008, and levels above 3, 6 and 9 each add another 0.0008: level 10
		// counts 10 + 7 + 4 + 1 = 22 steps, giving 0.0176.
		result = num2 * bless_lev + Math.Max(0, bless_lev - 3) * num2 + Math.Max(0, bless_lev - 6) * num2 + Math.Max(0, bless_lev - 9) * num2;
		return result;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public static double CalcJewelBlessEffectValue(int bless_lev, int jewel_lev)
	{
		bool is_has_attrib_xj = false;
		// Convenience overload for callers that do not need to know whether the bless level was
		// capped.
		return CalcJewelBlessEffectValue(bless_lev, jewel_lev, out is_has_attrib_xj);
	}
}
