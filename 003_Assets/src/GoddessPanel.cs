/*
 * Hosts the tabbed goddess screen. The money bar shows silver and gold. When the page toggle group
 * initializes, it selects the page named by the static SelectPageid. Showing the panel refreshes
 * bg3 visibility and sends the party request. Left-menu red-dot flags are set either from a flag
 * list or by button id.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class GoddessPanel : MyPanel2
{
	public const string PAGE_NAME_GODDESS	= "goddess";
	public const string PAGE_NAME_PARTY		= "party";
	public const string PAGE_NAME_TAOHAO	= "taohao";
	public const string PAGE_NAME_CHIP		= "chips";
	public const string PAGE_NAME_UPDATE	= "update";
	public const string PAGE_NAME_TEMPLE	= "temple";
	public const string PAGE_NAME_SHENGQI	= "shengqi";
	public const string PAGE_NAME_ZUOQI		= "zuoqi";
	
	MoneyBarLogic	m_moneybar;
	GoddessMainLogic		m_goddess;			// 神女
	GoddessPartyLogic		m_party;			// 派对
	GoddessTaohaoLogic		m_taohao;			// 套号
	GoddessChipLogic		m_chips;			// 碎片
	GoddessUpdateLogic		m_updateLogic;		// 升级
	GoddessTempleLogic		m_template;			// 女神殿堂
	ShengqiLogic			m_shengqi;			// 圣器
	GoddessZuoqiLogic		m_zuoqi;			// 座骑

	/// <summary>
	/// Static, so the chosen page outlives panel instances; it defaults to the goddess page.
	/// </summary>
	public	static	string	SelectPageid = PAGE_NAME_GODDESS;
	
	
	protected override void OnInit()
	{
		m_moneybar.MoneyMask = (MoneyMask)(MoneyMask.Silver | MoneyMask.Gold);
	}
	
	
	protected override void OnInitComp(string id)
	{
		// Only the page toggle group gets function locks and a page selection.
		if (id != "tg_page")
		{
			return;
		}
		SetFuncOpen("goddess", 94);
		SetFuncOpen(PAGE_NAME_PARTY, 95);
		SetFuncOpen(PAGE_NAME_CHIP, 174);
		SetFuncOpen(PAGE_NAME_TEMPLE, 287);
		
		// The shengqi button shows only when function 217 is open and haveredgod is true.
		if(PluginMM.func_open.IsFuncOpen(217) && PluginMM.goddess.model.haveredgod())
		{
			SetActive("btn_shengqi", true);
		}
		else
		{
			SetActive("btn_shengqi", false);
		}
		((ToggleGroup)_cur_sender).SelectItemById(SelectPageid);
	}
	
	protected override void OnShow()
	{
		updateview();
		PluginMM.goddess.model.SendC2M_GODDESS_PARTY_GET();
	}

	void updateview()
	{
		// A hidden panel skips the refresh.
		if( !Visible )
		{
			return;
		}
		// bg3 is shown when package type 12 holds anything and hidden when it is empty.
		var flag	= PluginMM.packageControl.model.packageTypeDic[12].Count == 0;
		if( !flag )
		{
			FindChild("bg3").SetActive (true);
			return;
		}
		FindChild("bg3").SetActive(false);
	}

	protected override void OnClick(string id)
	{
	}

	protected override void ModifyFlags(List<FlagInfo> list)
	{
		var flagId = "flag_left_golddress";
		// A null or empty list removes the red dot.
		if (list != null && list.Count > 0)
		{
			UILogic.AddFlag (flagId, FlagType.RedDot, null, false, -17f, -17f);
		}
		else
		{
			UILogic.RemoveFlag (flagId);
		}
	}

	public	static	void	AddLeftFlags(string btn_id, bool add)
	{
		// Example: "btn_party" gives the flag id "Flag_btn_party".
		string flagId = "Flag_" + btn_id;
		if (!add)
		{
			UILogic.RemoveFlag (flagId);
		}
		else
		{
			UILogic.AddFlag (flagId, FlagType.RedDot, null, false, -5f, -20f);
		}
	}
}
