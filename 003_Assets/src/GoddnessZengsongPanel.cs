/*
 * Runs the gift step of a goddess date. The item slot is cleared on show, and clicking it either
 * opens a chooser or clears the slot again. The chooser lists the goddess's giftable items that
 * are in the package, up to 10 of each, and is given this panel as its Parent. Pressing begin
 * turns the chosen item and count into a value. It then opens a result panel and hides this one,
 * recording the gift in the model only when the value reaches 10.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

/// <summary>
/// 女神约会1.9版本更新的赠送界面
/// </summary>
public class GoddnessZengsongPanel : MyPanel2//赠送2
{
	/// <summary>
	/// Refreshed through UpdateUI when OK closes this panel, and passed on to the result panel as
	/// its Parent.
	/// </summary>
	public GoddnessDateDialogPanel Parent = null;
	/// <summary>
	/// The item picked for gifting; while null, begin opens the chooser instead of giving.
	/// </summary>
	public EquipItem CurrentEquip = null;

	protected override void OnInit()
	{
		base.OnInit();
	}

	protected override void OnShow()
	{
		//panelelement 下的物品
		ResetEatEquipItem(FindChild("panelBg/panel1/item"));
	}

	protected override void OnClick(string id)
	{
		GoddnessDateQifenPanel panel;
		switch(id)
		{
		case "panelBg/panel1/item":
			OnClickEquipItem();
			break;
		case "btn_ok":
			Parent.UpdateUI();
			Hide();
			break;
		case "btn_begin"://开始赠送
			if (CurrentEquip == null)
			{
				ShowChoosePanel();
				return;
			}
			List<int> equiplist = PluginMM.goddness_date.ZengsongEquipIDS[PluginMM.goddness_date.model.GoddessID];
			// IndexOf gives -1 for an item missing from the goddess's list, and that falls to the
			// default value of 2.
			int current_equip_index = equiplist.IndexOf(CurrentEquip.equip_id);
			int add_value;
			// Value per item: 3 for the first list entry, 1 for the fifth, 2 for any other; for
			// example index 2 with a stack of 4 gives 2*4=8.
			if (current_equip_index == 0)
			{
				add_value = 3;
			}
			else if (current_equip_index == 4)
			{
				add_value = 1;
			}
			else
			{
				add_value = 2;
			}
			add_value *= CurrentEquip.stack_num;
			// Totals under 10 open the result panel with -10 and skip Zengsong; for example 8
			// gives -10, while index 0 with a stack of 4 gives 12, which is passed and recorded.
			if (add_value < 10)
			{
				panel = new GoddnessDateQifenPanel();
				panel.Parent = Parent;
				panel.AddValue = -10;
				panel.Show();
				panel.CallBackText = Lang.GetString("GoddessDateCallBack1");
				Hide();
				break;
			}
			panel = new GoddnessDateQifenPanel();
			panel.Parent = Parent;
			panel.AddValue = add_value;
			panel.Show();
			// The model records the gift after the result panel is shown, and its text is set
			// after Show.
			PluginMM.goddness_date.model.Zengsong(CurrentEquip.equip_id, CurrentEquip.stack_num);
			panel.CallBackText = Lang.GetString("GoddessDateCallBack2");
			Hide();
			break;
		}
	}
	public void SetChoosedEquip(EquipItem item)
	{
		GameObject obj_equip_item = FindChild("panelBg/panel1/item");

		equip_ext.SetEquipBoxNoTips(obj_equip_item, item.equip_id, item.stack_num, 0, 2, true);
		obj_equip_item.FindChild("effect_eff", false, true).SetActive(false);
		CurrentEquip = item;
	}

	private void ShowChoosePanel()
	{
		//获取物品列表
		List<int> equip_list = PluginMM.goddness_date.ZengsongEquipIDS[PluginMM.goddness_date.model.GoddessID];

		List<EquipItem> itemlist = new List<EquipItem>();
		foreach (int equip_id in equip_list)
		{
			int number = PluginMM.packageControl.model.GetEquipNumberByID(equip_id);
			if (number > 0)
			{
				EquipItem item = new EquipItem();
				item.equip_id = equip_id;
				item.stack_num = number;
				// Each item's count is capped at 10, so one gift can total at most 30.
				if (item.stack_num > 10)
				{
					item.stack_num = 10;
				}
				itemlist.Add(item);
			}
		}
		// When nothing is owned, the selection is cleared and a tip is shown instead of the
		// chooser.
		if (itemlist.Count == 0)
		{
			CurrentEquip = null;
			BaseMM.notice.ShowTip(Lang.GetString("GoddessDateTip1"));
			return;
		}

		GoddnessChoosePanel panel = new GoddnessChoosePanel();
		panel.Equips = itemlist;
		panel.Parent = this;
		panel.Show();
	}

	/// <summary>
	/// 点选物品
	/// </summary>
	private void OnClickEquipItem()
	{
		GameObject obj_equip_item = FindChild("panelBg/panel1/item");

		// The active state of the "moneyNo" child decides the click: inactive opens the chooser,
		// active clears the slot and the selection.
		GameObject no_money_tip = obj_equip_item.FindChild("moneyNo", false, true);
		bool is_money_tip = no_money_tip.IsActive();

		if (!is_money_tip)
		{
			ShowChoosePanel();
			return;
		}

		ResetEatEquipItem(obj_equip_item);
		CurrentEquip = null;
	}

	private void ResetEatEquipItem(GameObject obj_equip_item)
	{
		// Id 0 with count 0 empties the box; the effect is then shown and animated again, and the
		// stored data is dropped.
		equip_ext.SetEquipBoxNoTips(obj_equip_item, 0, 0, 0, 2, true);
		obj_equip_item.FindChild("effect_eff", false, true).SetActive(true);
		obj_equip_item.SetData(null);
		obj_equip_item.FindChild<AlphaChangeAnim>("effect_eff", false, true).enabled = true;
	}

	protected override void OnHide()
	{
	}


	public override bool OnPressBack()
	{
		return true;
	}
}
