/*
 * Turns gang member and gang skill data into display text and sprite ids: localized job and
 * online-state strings, portrait and badge sprite paths, and attribute values read by reflection
 * from EquipAttrEffect. The three attribute methods each fill an int list and pass it to
 * getTwoNumString, which formats it as one value or an ordered range.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class GangUtil
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetJobString(int job)
	{
		return Lang.GetString("ui-josb-" + job);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetStateString(int online, int logouttime)
	{
		string result = Lang.GetString("ui-state-online");
		if (online != 1)
		{
			// Seconds since logout. Under one hour still shows "1 hour"; 7200 gives 2 hours; 90000
			// gives 90000/3600/24 = 1 day.
			long num = TimeUtils.GetServerTimeMs() / 1000L - (long)logouttime;
			if (num >= 3600L)
			{
				// Exactly 86400 seconds falls to the hour branch and shows 24 hours.
				if (num > 86400L)
				{
					long num3 = num / 3600L / 24L;
					result = Lang.GetString("ui-state-logout-day", new object[]
					{
						num3
					});
				}
				else
				{
					long num2 = num / 3600L;
					result = Lang.GetString("ui-state-logout-hour", new object[]
					{
						num2
					});
				}
			}
			else
			{
				result = Lang.GetString("ui-state-logout-hour", new object[]
				{
					1
				});
			}
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetGenderPic(int gender)
	{
		string spriteId = "";
		if (gender != 2)
		{
			spriteId = "maincity/renwutou_nv";
		}
		else
		{
			spriteId = "maincity/renwutou_nan";
		}
		return spriteId;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetAddAttribName(ArrayList attr)
	{
		string text = "";
		// Only the last entry is kept, and an empty list adds nothing to the key.
		foreach (object obj in attr)
		{
			text = (string)obj;
		}
		return Lang.GetString("ui-equip-noon-basic" + text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string getTwoNumString(List<int> numarr)
	{
		// Two or more values become "low-high" in either input order, e.g. [9,4] gives "4-9", and
		// any values after the second are ignored. An empty list throws on numarr[0].
		if (numarr.Count >= 2)
		{
			if (numarr[0] <= numarr[1])
			{
				return numarr[0] + "-" + numarr[1];
			}
			return numarr[1] + "-" + numarr[0];
		}
		else
		{
			return numarr[0].ToString();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetAttribValue(EquipAttrEffect attr, ArrayList attrnames)
	{
		Type typeFromHandle = typeof(EquipAttrEffect);
		List<int> list = new List<int>();
		foreach (object obj in attrnames)
		{
			string name = (string)obj;
			// Each name must be a field on EquipAttrEffect that holds an int, or the lookup or the
			// unboxing cast fails.
			int item = (int)typeFromHandle.GetField(name).GetValue(attr);
			list.Add(item);
		}
		return getTwoNumString(list);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLevelAttribAdd(ArrayList attrnames)
	{
		Type typeFromHandle = typeof(EquipAttrEffect);
		List<int> list = new List<int>();
		foreach (object obj in attrnames)
		{
			string name = (string)obj;
			int item = (int)typeFromHandle.GetField(name).GetValue(PluginMM.gangskill.model.skillbaseeffect);
			list.Add(item);
		}
		return getTwoNumString(list);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetLeveljobAdd(ArrayList attrnames, float jobadd)
	{
		Type typeFromHandle = typeof(EquipAttrEffect);
		List<int> list = new List<int>();
		foreach (object obj in attrnames)
		{
			string name = (string)obj;
			int num = (int)typeFromHandle.GetField(name).GetValue(PluginMM.gangskill.model.skillbaseeffect);
			float num2 = (float)num * jobadd;
			// Convert.ToInt32 rounds to the nearest integer, with ties going to the even one: 10 *
			// 0.25 = 2.5 gives 2.
			list.Add(Convert.ToInt32(num2));
		}
		return getTwoNumString(list);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static long getExp(long harm)
	{
		long num = harm / 17000L;
		// Rounds up only when the remainder is above 9000: 26000 gives 1, 27000 gives 2.
		if (harm % 17000L > 9000L)
		{
			num++;
		}
		return num;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetNumString(float harm)
	{
		string result;
		if (harm < 1000000f)
		{
			// 500000 gives 500 followed by the key text, which is added as it is without a Lang
			// lookup.
			result = harm / 1000f + "ui-wansha";
		}
		else
		{
			// Truncates to tenths, so 2550000 gives 25, shown as 2.5.
			int num = (int)(harm / 100000f);
			result = (float)num / 10f + "ui-baishihe";
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetBageItem(GameObject item, int bageid, bool vipflag, UILogic logic)
	{
		// Zero or negative badge ids fall back to badge 7.
		if (bageid <= 0)
		{
			bageid = 7;
		}
		item.SetSprite(GetBadgeSpriteId_HeadInfo(bageid));
		item.FindChild("lbl_vip", false, true).SetActive(vipflag);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetBadgeSpriteId_HeadInfo(int badge)
	{
		GangBadge gangBadge = DB.GangBadgeMap[badge];
		return GetBadgeSpriteId(gangBadge.res_id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetBadgeSpriteId(string resid)
	{
		return string.Format("maincity/bg_touxiangkuang_{0}", resid);
	}
}
