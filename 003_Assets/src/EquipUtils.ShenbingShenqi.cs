/*
 * Holds shared equipment helpers: suit bonus percentages are summed from reflected tier fields of
 * the suit record, text is wrapped in [color]...[-] markup, certain sort ids and order codes are
 * flagged as expiring, and comma-separated resource strings are split into idle and fight ids.
 * Activated yalong ids are gathered from bought contracts. The static constructor fills the
 * attribute display order and creates empty refine lookup tables for other members of the class.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;

public static partial class EquipUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static double GetShenqiSuitAddPerc(int temp_sort_id, EquipBase equip_base, ulong gcid = 0)
	{
		entity.EquipSuitBase suit_base = null;
		var num = 0;
		double addPerc;
		if (equip_base.suit_id > 0)
		{
			suit_base = DB.EquipSuitBaseMap[equip_base.suit_id];
			num = PluginMM.shengqi.model.GetSuitNum(gcid, temp_sort_id, suit_base.equip_ids);
			addPerc = 0.0;
			// Tier i counts once at least i+1 suit pieces are owned, so owning 3 pieces adds
			// add_1_prop and add_2_prop, and 5 or more adds all four tiers.
			for (var i = 1; i <= 4; i++)
			{
				if (num >= i + 1 && num > 0)
				{
					// Tier fields are looked up by name; a missing field or a null value adds
					// nothing, and a value that is not a Hashtable is passed on as null.
					var fi = suit_base.GetType().GetField(string.Format("add_{0}_prop", i));
					if (fi != null)
					{
						var val = fi.GetValue(suit_base);
						if (val != null)
						{
							addPerc += HashtableUtils.GetDouble(val as Hashtable, "attr_perc");
						}
					}
				}
			}
		}
		else
		{
			addPerc = 0.0;
		}
		return addPerc;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static String GetColorString(String str, String color)
	{
		return String.Format("[{0}]{1}[-]", color, str);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsHasExpireZhBei(int equip_sort_id)
	{
		return equip_sort_id == 1013 ||
				equip_sort_id == 1016 ||
				equip_sort_id == 1017;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsHasExpireZhBeiByOrderBy(int order_by)
	{
		switch (order_by)
		{
			case 11:
			case 15:
			case 16:
				return true;
			default: return false;
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsBianxingShenbing(int equip_id)
	{
		var res_id = DB.EquipBaseMap[equip_id].res_id;
		// Two or more comma-separated parts, as in "a,b", mark a transforming weapon; a single id
		// does not.
		var temps = res_id.Split(new char[] { ',' });
		if (temps.Length < 2)
			return false;

		return true;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool GetShenbingBianxingInfo(int equip_id, out int res_id_idle, out int res_id_fight)
	{
		var res_id = DB.EquipBaseMap[equip_id].res_id;
		var temps = res_id.Split(new char[] { ',' });
		if (temps.Length < 2)
		{
			res_id_fight = 0;
			res_id_idle = 0;
			return false;
		}

		// The first part is the idle resource and the second the fight resource; any further parts
		// are ignored.
		res_id_idle = ConvertUtils.ToInt(temps[0]);
		res_id_fight = ConvertUtils.ToInt(temps[1]);

		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<int> GetActivatedYalongQiyueEquipId()
	{
		var list = new List<int>();
		foreach (var m in DB.ShouhunShopQiyueList)//极品契约
		{
			// Only type 3 entries with a nonzero yalong id whose own id appears in the bought list
			// count, and the entry's result_yalong is returned rather than its id.
			if (m.type_id == 3)
			{
				if (m.yalong_id != 0)
				{
					var yalong_base = DB.YalongBaseMap[m.yalong_id];
					//判断是否购买契约:已购买激活
					var _qiyueModel = PluginMM.qiyue.model;
					if (_qiyueModel.CurrentInfo != null && _qiyueModel.CurrentInfo.buyed_list != null && _qiyueModel.CurrentInfo.buyed_list.Contains(m.id))
					{
						list.Add(m.result_yalong);
					}
				}
			}
		}
		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static EquipUtils()
	{
		s_attrib_orders = new string[]
        {
			"clod_down",        //冷却时间
            "fight_force",      //战力
            "hp_max",           //生命上限
            "phy_att",          //物攻
            "magic_att",        //魔攻
            "phy_def",          //物防
            "magic_def",        //魔防
            "energy_max",       //杀气上限
            "fire_strong",      //火
            "water_strong",     //冰
            "thunder_strong",   //雷
            "grass_strong",     //木
            "saint_strong",     //圣
            "evil_strong",      //暗
            "fire_weak",        //火抗
            "water_weak",       //冰抗
            "thunder_weak",     //雷抗
            "grass_weak",       //木抗
            "saint_weak",       //圣抗
            "evil_weak",        //暗抗
            "hurt_suck",       //伤害吸血
            "chiliao_suck",    //治疗吸血
            "hit_rate",        //命中
            "mana",		        //魔法
        };

		// These refine tables start empty here.
		_sort_id2jinglian_bases = new Dictionary<int, Dictionary<int, Dictionary<int, EquipJinglianBase>>>();

		_sort_id2jinglian_max_lev = new Dictionary<int, Dictionary<int, int>>();
		_sort_id2jinglian_full_lev = new Dictionary<int, int>();
	}
}
