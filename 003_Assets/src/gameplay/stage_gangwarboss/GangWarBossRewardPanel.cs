/*
 * Lists the boss rewards for the reward level that matches the player's current gang war stage,
 * rebuilt each time the panel is shown. UpdateUI works out that level, filters
 * DB.GangWarBossRewardList by it, sorts the matches with _sort, and passes the rows to
 * OnInitReward. OnInitReward then fills each row's own equipment list through OnInitRewardDetail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;

public class GangWarBossRewardPanel : MyPanel2
{
	#region extend MonoBehaviour
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		UpdateUI();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
	}
	#endregion

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// Level 1 is used when there is no war info. Otherwise the level is the position of the
		// current war in DB.GangWarList, or of the last war once all wars are passed. For example,
		// a war at index 3 selects the level-3 rewards.
		int stageId = 1;
		if (PluginMM.gang_war.model.WarInfo != null)
		{
			int id = PluginMM.gang_war.model.WarInfo.all_wars.war_id;
			if (PluginMM.gang_war.model.IsPassAll())
			{
				id = DB.GangWarList[DB.GangWarList.Count - 1].id;
			}
			entity.GangWar stage = DB.GangWarMap[id];
			stageId = DB.GangWarList.IndexOf(stage);
			// Index 0 is raised to 1, so the first and second wars both show the level-1 rewards.
			if (stageId == 0)
			{
				stageId = 1;
			}
		}

		List<entity.GangWarBossReward> rewards = new List<entity.GangWarBossReward>();
		foreach (entity.GangWarBossReward r in DB.GangWarBossRewardList)
		{
			if (r.level == stageId)
			{
				rewards.Add(r);
			}
		}
		rewards.Sort(_sort);
		UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("reward", false, true);
		list.UpdateItems(rewards, OnInitReward, 0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnInitReward(GameObject item, entity.GangWarBossReward info)
	{
		mygui_ext.SetText(item, "lb_intro", info.intro);
		UnityEngine.UI.List bonus_list = mygui_ext.FindChild<UnityEngine.UI.List>(item, "reward_list", false, true);
		List<entity.EquipItem> cur_equips = new List<entity.EquipItem>();
		// Each reward_equips entry is an ArrayList with the equipment id at [0] and the stack
		// count at [1].
		foreach (ArrayList equip in info.reward_equips)
		{
			entity.EquipItem source = new entity.EquipItem();
			source.equip_id = ConvertUtils.ToInt(equip[0].ToString());
			source.stack_num = ConvertUtils.ToInt(equip[1].ToString());
			cur_equips.Add(source);
		}
		bonus_list.UpdateItems(cur_equips, OnInitRewardDetail, 0);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnInitRewardDetail(GameObject item, entity.EquipItem info)
	{
		equip_ext.SetEquipBoxUI(item, info.equip_id, info.stack_num, 0, 2, true, false, true, -1);
	}

	#region override MyPanel2
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
	}
	#endregion

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private int _sort(entity.GangWarBossReward t1, entity.GangWarBossReward t2)
	{
		// Sorts ascending by order_by. For values 2 and 5 the result is -3, so the entry with 2
		// comes first.
		return t1.order_by - t2.order_by;
	}
}
