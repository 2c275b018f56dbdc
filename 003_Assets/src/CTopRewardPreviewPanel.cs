/*
 * Shows an activity's reward tiers. On show, it fetches the activity's items from the model on
 * _ope_act_comm_ctrl and sorts them by ext_value1, smallest first. It then fills a UI list with
 * one row per tier: a range caption and a nested list of reward equipment boxes.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using entity;


class CTopRewardPreviewPanel : mygui2.MyPanel2
{
	private OpeActivityCommControl _ope_act_comm_ctrl;
	public OpeActivity activity_base;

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
	/// Comparison for List.Sort that orders by ext_value1, smallest first. Equal values return 0,
	/// so List.Sort gives no fixed order between them.
	/// </summary>
	private int _ActItemCmp(OpeActivityItem a, OpeActivityItem b)
	{
		int c = 0;
		if (a.ext_value1 < b.ext_value1) {
			c = -1;
		} else if (a.ext_value1 > b.ext_value1) {
			c = 1;
		}
		return c;
	}

	private void UpdateUI()
	{
		if (!Visible) {
			return;
		}
		List<OpeActivityItem> v_act_items;
		// Reads activity_base.id, so activity_base must be set before the panel is shown.
		v_act_items = _ope_act_comm_ctrl.model.GetOpeActivityItems(activity_base.id, false, false, true, 0, false);
		v_act_items.Sort(_ActItemCmp);
		UnityEngine.UI.List v_list;
		v_list = FindChild<UnityEngine.UI.List>("pnl_window/pnl_reward_container/lst_reward", false, true);
		v_list.UpdateItems<OpeActivityItem>(v_act_items, SetRewardItemData, 0);
	}

	private void SetRewardItemData(UnityEngine.GameObject go_item, OpeActivityItem act_item_base)
	{
		string v_ext_value;
		// For example, 1 and 3 give "1 - 3", while 5 and 5 give just "5".
		if (act_item_base.ext_value1 != act_item_base.ext_value2) {
			v_ext_value = act_item_base.ext_value1 + " - " + act_item_base.ext_value2;
		} else {
			v_ext_value = act_item_base.ext_value1.ToString();
		}
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "txt_information", false, true), Lang.GetString("date_time_phone", new object[] { v_ext_value }));
		mygui_ext.FindChild<UnityEngine.UI.List>(go_item, "lst_reward_item", false, true).UpdateItems<EquipItem>(act_item_base.c__reward_equips, SetRewardEquipItemData, 0);
	}

	private void SetRewardEquipItemData(UnityEngine.GameObject go_item, EquipItem equip_item)
	{
		equip_ext.SetEquipBoxUI(go_item, equip_item.equip_id, equip_item.stack_num, 0, 2, true, false, true, -1);
	}
}
