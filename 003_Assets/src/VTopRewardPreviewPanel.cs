/*
 * Fills a reward preview list for the activity whose id the model stores as vtop_ope_act_id. Each
 * time the panel is shown it fetches that activity's items and sorts them by lower rank bound.
 * Each row then shows its rank range text and a nested list with one reward box.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using mygui2;

internal class VTopRewardPreviewPanel : MyPanel2
{
	/// <summary>
	/// Supplies both the activity model and the reward lookup, so it must be set before the panel
	/// is shown.
	/// </summary>
	private OpeActivityCommControl _ope_act_comm_ctrl;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnHide()
	{
	}

	/// <summary>
	/// Sorts ascending by special_limit_min. Ties return 0, and List.Sort is unstable, so items
	/// with equal minimums may land in any order.
	/// </summary>
	private int _ActItemCmp(OpeActivityItem a, OpeActivityItem b)
	{
		if (a.special_limit_min < b.special_limit_min)
		{
			return -1;
		}
		if (a.special_limit_min > b.special_limit_min)
		{
			return 1;
		}
		return 0;
	}

	private void UpdateUI()
	{
		if (base.Visible)
		{
			// The dictionary indexer throws KeyNotFoundException if vtop_ope_act_id is not a key.
			OpeActivity opeActivity = _ope_act_comm_ctrl.model.ope_act_bases_dic[_ope_act_comm_ctrl.model.vtop_ope_act_id];
			List<OpeActivityItem> opeActivityItems = _ope_act_comm_ctrl.model.GetOpeActivityItems(opeActivity.id, false, false, true);
			opeActivityItems.Sort(_ActItemCmp);
			UnityEngine.UI.List list = FindChild<UnityEngine.UI.List>("top_item_list");
			list.UpdateItems(opeActivityItems, SetRewardItemData);
		}
	}

	private void SetRewardItemData(GameObject go_item, OpeActivityItem act_item_base)
	{
		string text;
		// For example, min 4 and max 10 gives "4 - 10", while min 1 and max 1 gives just "1".
		if (act_item_base.special_limit_min == act_item_base.special_limit_max)
		{
			text = act_item_base.special_limit_min.ToString();
		}
		else
		{
			text = act_item_base.special_limit_min + " - " + act_item_base.special_limit_max;
		}
		go_item.FindChild("top_text", false, true).SetText(Lang.GetString("VTOP_REWARD_PREVIEW_DESC", text));
		// Each row lists exactly one reward: the equip id and amount returned for this item.
		List<EquipItem> list = new List<EquipItem>();
		int amount;
		int rewardEquipId = _ope_act_comm_ctrl.GetRewardEquipId(act_item_base, out amount);
		EquipItem equipItem = new EquipItem();
		equipItem.equip_id = rewardEquipId;
		equipItem.stack_num = amount;
		list.Add(equipItem);
		go_item.FindChild<UnityEngine.UI.List>("reward_list", false, true).UpdateItems(list, SetRewardEquipItemData);
	}

	private void SetRewardEquipItemData(GameObject go_item, EquipItem equip_item)
	{
		go_item.SetEquipBoxUI(equip_item.equip_id, equip_item.stack_num);
	}
}
