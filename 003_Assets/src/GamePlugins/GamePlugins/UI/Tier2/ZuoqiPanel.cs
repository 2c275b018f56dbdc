/*
 * Hosts the horse tabs. When the toggle group initialises, it selects the tab named by
 * SelectPageId and passes four tab ids, each with a number, to SetFuncOpen. OnInit limits the
 * money bar to three currencies, and closing the panel triggers a rating check. ModifyFlags and
 * AddLeftFlags add or remove red dots on the right-menu horse button and on left tab buttons.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using mygui2;

using entity;
using mainui;

public class ZuoqiPanel: MyPanel2 {
	/// <summary>
	/// Static and not reset here, so a caller can set it before opening to choose the starting tab,
	/// and the value carries over to later opens.
	/// </summary>
	public static string SelectPageId = "horse";
	private ZuoqiUILogic m_zuoqiui;
	private MoneyBarLogic _moneybar;
	private RoleAppearPanel _wardrobe_logic;
	private ZuoqiEquipLogic m_equiplogic;
	private ZuoqiTrainLogic m_trainlogic;

	protected override void OnInitComp(string id) {
		if (id != "toggle_group") {
			return;
		}
		((object)_cur_sender as ToggleGroup).SelectItemById (SelectPageId);
		SetFuncOpen ("horse_equip", 5);
		SetFuncOpen ("horse_train", 72);
		SetFuncOpen ("horse_up", 116);
		SetFuncOpen ("horse_wardrobe", 136);
	}
		
	protected override void OnInit() {
		_moneybar.MoneyMask = MoneyMask.Coin | MoneyMask.Score | MoneyMask.Junfeng;
	}

	protected override void OnShow() {
	}

	protected override void OnClick(string id) {
	}

	protected override void OnTerm() {
		PluginMM.rating.CheckRateEvent (5);
	}

	protected override void ModifyFlags(List<FlagInfo> list) {
		string id = RightMenu.GetMenuItemGUID (RightMenuType.Horse);
		// A null or empty flag list clears the horse menu red dot; any entry shows it.
		if (list == null || list.Count <= 0) {
			UILogic.RemoveFlag (id);
		} else {
			UILogic.AddFlag (id, FlagType.RedDot, null, false, -17f, -17f);
		}
	}

	public static void AddLeftFlags(string btn_id, bool add) {
		// The tab id becomes the flag key, e.g. "horse_equip" gives "left_flag_horse_equip", so
		// add and remove must use the same button id.
		string flag_id = "left_flag_" + btn_id;
		if (add) {
			UILogic.AddFlag (flag_id, FlagType.RedDot, null, false, -8f, -19f);
		} else {
			UILogic.RemoveFlag (flag_id);
		}
	}
}
