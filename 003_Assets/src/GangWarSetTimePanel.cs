/*
 * Lets the player choose gang war boss hours from a list of hour slots (0, 1 and 12 through 23),
 * each with a toggle pre-checked from the model's current boss hours. While shown, the panel
 * listens for war info updates and rebuilds the list. On confirm it reads the checked slots back
 * and sends them to the model.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class GangWarSetTimePanel : MyPanel2
{
	List _item_list;
	public int num = 0;
	protected override void OnInit()
	{
		_item_list = FindChild<List>("List");
	}

	protected override void OnShow()
	{
		// Paired with the removal in OnHide, so the panel only refreshes while visible.
		PluginMM.gang_war.model.EventWarInfoUpdate += UpdateUI;

		UpdateUI();
	}

	protected override void OnHide()
	{
		PluginMM.gang_war.model.EventWarInfoUpdate -= UpdateUI;
	}


	void UpdateUI()
	{
		List<int> times = new List<int>();
		times.Add(0);
		times.Add(1);
		for (int time = 12; time <= 23; time++)
		{
			times.Add(time);
		}

		_item_list.UpdateItems(times, OnInitItem);
	}

	void OnInitItem(GameObject item, int time)
	{
		item.SetText("text", string.Format("{0}-{1}", GetTimeString(time), GetTimeString(time + 1)));
		// The hour goes into the object name, e.g. "item_12", because OnClick splits on '_' to
		// recover it.
		item.name = string.Format("item_{0}", time);

		Toggle toggle = item.FindChild<Toggle>("Toggle");
		List<int> boss_times = PluginMM.gang_war.model.WarInfo.boos_trigger_hours;
		bool isOn = boss_times != null ? boss_times.Contains(time) : false;
		toggle.isOn = isOn;
	}

	string GetTimeString(int time)
	{
		string str = "";
		// Pads single digits, e.g. 1 gives "01:00", while the last slot's 23 + 1 gives "24:00".
		if (time <= 9)
		{
			str = string.Format("0{0}:00", time);
		}
		else
		{
			str = string.Format("{0}:00", time);
		}

		return str;
	}

	protected override void OnClick(string id)
	{
		if (id == "goto_war_map")
		{
			List<int> boss_times = new List<int>();
			for (int i = 0; i < _item_list.ItemCount; i++)
			{
				GameObject item = _item_list.GetItem(i);
				Toggle toggle = item.FindChild<Toggle>("Toggle");

				bool isSelect = toggle.isOn;
				if (isSelect)
				{
					string[] names = item.name.Split('_');
					boss_times.Add(ConvertUtils.ToInt(names[1]));
				}
			}

			// With nothing checked, a tip is shown and the panel stays open without changing the
			// model.
			bool isNone = boss_times.Count == 0;
			if (isNone)
			{
				BaseMM.notice.ShowTip(Lang.GetString("PlzSet"));
				return;
			}
			PluginMM.gang_war.model.SetGangWarBossTime(boss_times);
			Hide();
		}
	}
}
