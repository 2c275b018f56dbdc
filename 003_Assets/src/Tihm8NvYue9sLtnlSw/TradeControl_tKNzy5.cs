/*
 * Drives the trade screens: it opens the consignment and password-purchase panels, picks and
 * orders the unbound bag items that may be consigned, and checks currency and feature gates before
 * handing requests to the model. OnAppInit caches the equipment table and equip model used by the
 * sort comparers and creates the consignment panel, so the ShowTradeJishouPanel overloads rely on
 * it having run first. A repeating loop refreshes two red-dot flags from the expiry times in the
 * model's trade package list.
 */
using entity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class TradeControl : MPanelSelTabCtrl
{
	public TradeModel model;

	private TradeMainPanel _main_panel;

	private TradeJishouPanel _trade_jishou_panel;

	private TradeJishouSelPanel _trade_jishou_sel_panel;

	private TradePasswdBuyPanel _trade_passwd_buy_panel;

	private SafeDictionary<int, EquipBase> _db_equip_map;

	private EquipModel _equip_model;

	public override void OnAppInit()
	{
		_db_equip_map = DB.EquipBaseMap;
		_equip_model = PluginMM.equipControl.model;
		_trade_jishou_panel = new TradeJishouPanel();
		// The loop never ends and calls AddDelRedFlag once per pass, yielding 80000 between
		// passes.
		Task.Run(checkAndRedFlagTimer());
	}

	public override void OnClearTmpData()
	{
		// Only the cached mall listings and the per-type page ids are cleared; TradePackageList is
		// kept.
		model.TradeMallEquipDic.Clear();
		model.type2cur_page_ids.Clear();
	}

	private IEnumerator checkAndRedFlagTimer()
	{
		while (true)
		{
			AddDelRedFlag();
			yield return 80000;
		}
	}

	/// <summary>
	/// Sets both red dots when any package's sale_expire is not later than the current server time
	/// in whole seconds, and removes both otherwise, including when the list is empty.
	/// </summary>
	public void AddDelRedFlag()
	{
		string menuItemGUID = mainui.RightMenu.GetMenuItemGUID(mainui.RightMenuType.Trade);
		bool flag = false;
		for (int i = 0; i < model.TradePackageList.Count; i++)
		{
			CharacterTradePackage characterTradePackage = model.TradePackageList[i];
			// For example, a server time of 5,000,900 ms truncates to 5000, so a sale_expire of
			// 5000 counts as expired.
			bool flag2 = characterTradePackage.sale_expire > (int)(TimeUtils.GetServerTimeMs() / 1000);
			if (!flag2)
			{
				flag = true;
				break;
			}
		}
		if (!flag)
		{
			mygui2.UILogic.RemoveFlag(menuItemGUID);
			mygui2.UILogic.RemoveFlag("trade_jishou");
		}
		else
		{
			mygui2.UILogic.AddFlag(menuItemGUID, mygui2.FlagType.RedDot, null, false, -17f, -17f);
			mygui2.UILogic.AddFlag("trade_jishou", mygui2.FlagType.RedDot, null, false, -14f, -19f);
		}
	}

	public bool BeforeShowMainPanelCheck()
	{
		return true;
	}

	public void ShowTradeJishouPanel(ChItemPackage package_item)
	{
		_trade_jishou_panel.trade_item = new TradeJishouItemData(package_item);
		ShowPanel(ref _trade_jishou_panel);
	}

	public void ShowTradePasswdBuyPanel(TradeMall trade_mall, string desc)
	{
		// Created on first use and reused afterwards; the listing and text are overwritten on
		// every call.
		bool flag = _trade_passwd_buy_panel == null;
		if (flag)
		{
			_trade_passwd_buy_panel = new TradePasswdBuyPanel();
		}
		_trade_passwd_buy_panel.trade_mall = trade_mall;
		_trade_passwd_buy_panel.desc = desc;
		ShowPanel(ref _trade_passwd_buy_panel);
	}

	public void ShowTradeJishouPanel(CharacterTradePackage trade_item)
	{
		_trade_jishou_panel.trade_item = new TradeJishouItemData(trade_item);
		ShowPanel(ref _trade_jishou_panel);
	}

	public void ShowTradeJishouSelPanel()
	{
		// The panel opens only when IsFuncOpenAndTip(30) returns true.
		bool flag = !PluginMM.func_open.IsFuncOpenAndTip(30);
		if (!flag)
		{
			ShowPanel(ref _trade_jishou_sel_panel);
		}
	}

	public List<ChItemPackage> GetEnTradeEquipsByBaseSort(int equip_base_sort_id)
	{
		EquipModel equipModel = PluginMM.equipControl.model;
		Dictionary<int, ChItemPackage> packageDic = PluginMM.packageControl.model.packageDic;
		List<ChItemPackage> list = new List<ChItemPackage>();
		SafeDictionary<int, EquipBase> equipBaseMap = DB.EquipBaseMap;
		foreach (int item in packageDic.Keys)
		{
			ChItemPackage chItemPackage = packageDic[item];
			ChEquip equipInfo = equipModel.GetEquipInfo(chItemPackage.ch_equip_id, chItemPackage.equip_id);
			// Bound items are never offered.
			bool flag = equipInfo.is_bind == 0;
			if (flag)
			{
				EquipBase equipBase = equipBaseMap[chItemPackage.equip_id];
				// Compares the first decimal digit of equip_sort_id with the whole argument, so
				// sort id 305 matches 3, while an argument of 12 matches nothing.
				bool flag2 = equipBase.equip_sort_id.ToString().Substring(0, 1) == equip_base_sort_id.ToString();
				if (flag2)
				{
					list.Add(chItemPackage);
				}
			}
		}
		// Category 1 is ordered by quality, then fight capacity; every other category by equip id,
		// then stack size.
		if (equip_base_sort_id == 1)
		{
			SortUtils.InsertionSort<ChItemPackage>(list, EnTradeZhbeiSortCmp);
		}
		else
		{
			SortUtils.InsertionSort<ChItemPackage>(list, EnTradeDaojuSortCmp);
		}
		return list;
	}

	private int EnTradeZhbeiSortCmp(ChItemPackage a, ChItemPackage b)
	{
		EquipBase equipBase = _db_equip_map[a.equip_id];
		EquipBase equipBase2 = _db_equip_map[b.equip_id];
		ChEquip equipInfo = _equip_model.GetEquipInfo(a.ch_equip_id, a.equip_id);
		ChEquip equipInfo2 = _equip_model.GetEquipInfo(b.ch_equip_id, b.equip_id);
		// Returning -1 puts a first, so higher quality leads and equal quality falls back to
		// higher fight capacity.
		return (equipBase.quality > equipBase2.quality) ? (-1) : ((equipBase.quality < equipBase2.quality) ? 1 : ((equipInfo.fight_capacity > equipInfo2.fight_capacity) ? (-1) : ((equipInfo.fight_capacity < equipInfo2.fight_capacity) ? 1 : 0)));
	}

	private int EnTradeDaojuSortCmp(ChItemPackage a, ChItemPackage b)
	{
		// Orders by descending equip id, and equal ids by descending stack size.
		return (a.equip_id > b.equip_id) ? (-1) : ((a.equip_id < b.equip_id) ? 1 : ((a.stack_num > b.stack_num) ? (-1) : ((a.stack_num < b.stack_num) ? 1 : 0)));
	}

	public void JishouEquip(int ch_equip_id, int sale_num, int sale_gold, string passwd)
	{
		int silver = PluginMM.role.model.role.silver;
		// With too little silver for the consignment cost, only a tip is shown and nothing is
		// sent.
		bool flag = silver < TradeUtils.GetJishouNeedSilver();
		if (flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString("tip_silver_is_not_enough"));
		}
		else
		{
			model.SendJishouEquip(ch_equip_id, sale_num, sale_gold, passwd);
		}
	}

	public void SendBuy(TradeMall trade_mall)
	{
		EquipBase equipBase = DB.EquipBaseMap[trade_mall.equip_id];
		Character character = PluginMM.role.model.role;
		// The text key depends on whether the tx_weixin_jubao feature is open; its last argument
		// is gold minus game_gold.
		string key = (!PluginMM.func_open.IsFuncOpen(FuncOpen.tx_weixin_jubao)) ? "tip_trade_mall_equip_fee" : "tip_trade_mall_equip_fee_and_wea";
		string desc = Lang.GetString(key, new object[] { trade_mall.sale_gold, trade_mall.sale_num, equipBase.title, character.gold - character.game_gold });
		bool has_sale_pass = trade_mall.has_sale_pass;
		// Password-protected listings go through the password panel; the others confirm in a
		// yes/no dialog that buys with an empty password.
		if (has_sale_pass)
		{
			ShowTradePasswdBuyPanel(trade_mall, desc);
		}
		else
		{
			CommonMessagePanel.ShowYesNo("", desc, delegate
			{
				SendBuyBase(trade_mall, "");
			}, null, "tip_yes_no");
		}
	}

	public void SendBuyBase(TradeMall trade_mall_equip, string passwd)
	{
		if (!PluginMM.func_open.IsFuncOpen(FuncOpen.trade_buy))
		{
			PluginMM.func_open.ShowFuncNotOpenTip(FuncOpen.trade_buy);
			return;
		}
		Character character = PluginMM.role.model.role;
		// Only gold beyond game_gold may be spent: gold 100 with game_gold 30 leaves 70, so a
		// sale_gold of 80 is refused.
		int num = character.gold - character.game_gold;
		bool flag2 = num < trade_mall_equip.sale_gold;
		if (flag2)
		{
			BaseMM.notice.ShowTip(Lang.GetString("tip_gold_is_not_enough"));
		}
		else
		{
			// The purchase is sent only when checkBagSize(true) returns false.
			bool flag = !PluginMM.packageControl.model.checkBagSize(true);
			if (flag)
			{
				model.SendBuy(trade_mall_equip, passwd);
			}
		}
	}

	public void JishouUp(string unique_key, int sale_gold, string passwd)
	{
		int silver = PluginMM.role.model.role.silver;
		// Uses the same silver requirement as JishouEquip before changing a listing's price.
		bool flag = silver < TradeUtils.GetJishouNeedSilver();
		if (flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString("tip_silver_is_not_enough"));
		}
		else
		{
			model.SendJishouUp(unique_key, sale_gold, passwd);
		}
	}
}
