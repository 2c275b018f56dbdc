/*
 * Shows each yueqi base entry at or below the player's yueqi level, with its equipment title and
 * three star markers earned from its xilian qualities. UpdateList resets _add, passes the rows to
 * the list with OnInitItem as the row callback, then writes _add to a label; each callback adds
 * its row's bonuses, so the label follows UpdateItems.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class YueQiHeXianTotalPanel : MyPanel2
{
	private int _add;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		UpdateList();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateList()
	{
		_add = 0;
		List list = FindChild<List>("list", false, true);
		List<YueqiBase> list2 = new List<YueqiBase>();
		PackYueqi.M2C_YUEQI_GET_CH_INFO yueqiInfo = PluginMM.yue_qi.model.YueqiInfo;
		foreach (YueqiBase value in DB.YueqiBaseList)
		{
			// Entries at exactly the player's level are included.
			if (value.level <= yueqiInfo.level)
			{
				list2.Add(value);
			}
		}
		list.UpdateItems<YueqiBase>(list2, OnInitItem, 0);
		base.SetText("lbl_xilian_num", Lang.GetString("lbl_get_yq_xilian_num", _add));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitItem(GameObject item, YueqiBase yueqi)
	{
		string text = DB.EquipBaseMap[yueqi.yueqi_equip_id].title;
		mygui_ext.SetText(item, "lbl_name", text);
		PackYueqi.yueqi_xilian xilianInfo = PluginMM.yue_qi.model.GetXilianInfo(yueqi.level);
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		// Tiers overlap: a quality 7 xilian raises all three counters.
		foreach (PackYueqi.xilian_info current in xilianInfo.xilians)
		{
			if (current.quality >= 3)
			{
				num++;
			}
			if (current.quality >= 5)
			{
				num2++;
			}
			if (current.quality >= 7)
			{
				num3++;
			}
		}
		// Each met tier adds its bonus once; five quality 7 xilians add 3 + 7 + 9 = 19.
		if (num >= 3)
		{
			_add += 3;
		}
		if (num2 >= 4)
		{
			_add += 7;
		}
		if (num3 >= 5)
		{
			_add += 9;
		}
		mygui_ext.SetActive(item, "star3", num >= 3, true);
		mygui_ext.SetActive(item, "star5", num2 >= 4, true);
		mygui_ext.SetActive(item, "star7", num3 >= 5, true);
	}
}
