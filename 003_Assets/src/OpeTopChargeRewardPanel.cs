/*
 * Shows the reward tiers for one ranking list: showing the panel requests reward info for
 * toplistid and fills a list with one item per rank tier, each with its title and a nested list of
 * equipment boxes. It draws only when the model's cached reward info belongs to toplistid.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class OpeTopChargeRewardPanel : mygui2.MyPanel2
{
	public int toplistid;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		// The request is sent before drawing, but updateview uses only what the model already
		// holds.
		PluginMM.opeActivity.model.SendGetRewardinfo(toplistid);
		updateview();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		List list = FindChild<List>(default(string), false);
		// Clearing first means a missing or mismatched reply shows an empty list rather than
		// another list's tiers.
		list.RemoveAllItems(false);
		PackOpeActivity.B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG b2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG = PluginMM.opeActivity.model.rewardinfo;
		// For example, toplistid 3 with cached sort_id 2 draws nothing.
		bool flag = b2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG != null && b2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG.sort_id == toplistid;
		if (flag)
		{
			list.UpdateItems(b2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG.rank_def, SetRewardItemData);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetRewardItemData(GameObject go_item, PackOpeActivity.OpeActGlobalRankDef info)
	{
		go_item.FindChild(default(string), false).SetText(info.title);
		// Each tier's equips fill its own nested list through SetRewardEquipItemData.
		go_item.FindChild<List>("vlist_skill", false).UpdateItems(info.equips, SetRewardEquipItemData);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetRewardEquipItemData(GameObject go_item, PackOpeActivity.OpeActGlobalEquipInfo equip_item)
	{
		go_item.SetEquipBoxUI(equip_item.equip_id, equip_item.equip_num);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
	}
}
