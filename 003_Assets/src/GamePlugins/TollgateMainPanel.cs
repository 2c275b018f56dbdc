/*
 * Tollgate menu tab panel: when the component with id "close_btn" is initialised, it passes three
 * activity buttons to SetFuncOpen with numbers and shows a fourth only if that activity reports
 * open. Showing the panel sets the money bar's currencies, and flag updates toggle a red dot on
 * the bottom menu's tollgate entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using mygui2;

internal class TollgateMainPanel : MPanelSelTab
{
	public override void OnCollectDepends(ResPack pack)
	{
	}

	protected override void OnInitComp(string id)
	{
		base.OnInitComp(id);
		// Every other component id returns right after the base init.
		if (id != "close_btn")
		{
			return;
		}
		this.SetFuncOpen("ActDestoryBtn_Btn", 42);
		this.SetFuncOpen("ActGuard_Btn", 70);
		this.SetFuncOpen("ActHorseRace_Btn", 267);
		this.SetActive("ActTollgate_Btn", PluginMM.acttollgate.CheckisOpen());
	}

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		this._moneybar.MoneyMask = (MoneyMask.Silver | MoneyMask.BindGold | MoneyMask.Gold | MoneyMask.Score);
	}

	protected override void OnHide()
	{
	}

	protected override void OnTerm()
	{
	}

	protected override void OnRepeat(string id)
	{
	}

	protected override void ModifyFlags(List<FlagInfo> list)
	{
		string menuFlagId = MainUIUtils.GetMenuFlagId(BottomMenuType.Tollgate);
		// A null or empty list removes the dot; any entry adds it.
		if (list == null || list.Count <= 0)
		{
			UILogic.RemoveFlag(menuFlagId);
		}
		else
		{
			UILogic.AddFlag(menuFlagId, FlagType.RedDot, null, false, -17f, -17f);
		}
	}

	public static void AddLeftFlags(object btn_id, bool add)
	{
		if (!add)
		{
			// btn_id must be a string, or the cast throws; "leftmenu-" plus it forms the flag id.
			UILogic.RemoveFlag("leftmenu-" + (string)btn_id);
		}
		else
		{
			UILogic.AddFlag("leftmenu-" + (string)btn_id, FlagType.RedDot, null, false, -17f, -17f);
		}
	}

	public GameObject GetRewardBox(int equip_id)
	{
		return this._tollgate_list_logic.GetChapterRewardBox(equip_id);
	}

	private MoneyBarLogic _moneybar;

	private TollgateListLogic _tollgate_list_logic;

	private StarLogic m_starLogic;

	private StarStrongLogic m_starstrongLogic;

	private ActTollgateLogic m_acttollgatelogic;
}
