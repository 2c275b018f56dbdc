/*
 * Fills a list of ChPetBaowuChipLog entries from the shared petBaowuChipControl model, or shows
 * the "Empty" child when there are none. OnInit caches the list and subscribes UpdateList to the
 * model's OnGetQiangduoLog event, and OnTerm removes it, so the panel redraws on each show and
 * whenever the model reports new log data. Each row gets a colored equip title, a name line whose
 * text key depends on op_id, and a formatted time.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;
using PackChPetBaowuChip;

public class BaowuBeiqiangLogPanel : MyPanel2
{
	private List _item_list;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		UpdateList();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		base.OnInit();
		_item_list = FindChild<List>("LogItemList");
		// This subscription is paired with the removal in OnTerm; without it the model would keep
		// calling UpdateList on a terminated panel.
		PluginMM.petBaowuChipControl.model.OnGetQiangduoLog += UpdateList;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		PluginMM.petBaowuChipControl.model.OnGetQiangduoLog -= UpdateList;
		base.OnTerm();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateList()
	{
		// Skips work while the panel is hidden or before OnInit has found the list; OnShow calls
		// this again, so an update that arrives while hidden is still applied.
		bool flag2 = base.Visible && _item_list != null;

		if (!flag2)
		{
			return;
		}

		List<ChPetBaowuChipLog> beRobLog = PluginMM.petBaowuChipControl.model.GetBeRobLog();
		bool flag = beRobLog != null && beRobLog.Count != 0;

		if (flag)
		{
			FindChild("LogItemList").SetActive(true);
			FindChild("Empty").SetActive(false);
			_item_list.UpdateItems<ChPetBaowuChipLog>(beRobLog, new Action<GameObject, ChPetBaowuChipLog>(OnInitLogItem), 0);
		}
		else
		{
			FindChild("LogItemList").SetActive(false);
			FindChild("Empty").SetActive(true);
			// Clears old rows so stale entries do not reappear when the list is shown again.
			_item_list.RemoveAllItems();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnInitLogItem(GameObject item, ChPetBaowuChipLog log)
	{
		string text = "";

		try
		{
			// If the lookup throws, the title stays an empty string and the row is still filled.
			text = EquipUtils.GetColorEquipTitle(log.chip_equip_id);
		}
		catch (System.Exception ex)
		{
			Log.LogError(ex.Message);
		}

		int? op_id = log.op_id;
		// A null op_id counts as not 37, so it takes the second text key.
		bool flag = op_id.GetValueOrDefault() == 37 && op_id != null;

		if (flag)
		{
			GameObject item_nick = item.FindChild("attacker_name");
			item_nick.SetTextAndActive(Lang.GetString("pet_baowu_chip_log_attacker", log.get_nick, text));
		}
		else
		{
			GameObject item_nick2 = item.FindChild("attacker_name");
			item_nick2.SetTextAndActive(Lang.GetString("pet_baowu_chip_log_defender", log.get_nick, text));
		}

		// log.created is a timestamp; it is turned into a DateTime and then into display text.
		item.FindChild("operator_time").SetTextAndActive(TimeUtils.DateTimeToDisplayStr(TimeUtils.GetTimeFromStamp(log.created)));
	}
}
