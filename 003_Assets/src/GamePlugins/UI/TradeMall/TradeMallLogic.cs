/*
 * Runs a trade-market tab: it lists trade categories, asks the trade model for listings of the
 * selected category, and renders them in pages of ten, with an extra "next page" row at the end of
 * a full page. The model's update, last-page and buy-result events are subscribed in OnInit and
 * removed in OnTerm. Update events redraw the lists. Buy results reload the page recorded when a
 * listing was last clicked. Almost every step reads the first selected toggle in "TypeList", so
 * the category list must be filled before requesting or rendering.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using System;
using UnityEngine.EventSystems;

/// <summary>
/// 交易所
/// </summary>
class TradeMallLogic : UiLogicSelTab
{
	/// <summary>
	/// 职业
	/// </summary>
	public List<int> profs;

	/// <summary>
	/// 显示
	/// </summary>
	public int equip_base_sort_id;

	/// <summary>
	/// 交易所控制器
	/// </summary>
	private TradeControl _trade_ctrl;

	/// <summary>
	/// 当前拍卖装备
	/// </summary>
	private TradeMall _cur_mall_equip;

	/// <summary>
	/// 第一条拍卖装备
	/// </summary>
	private TradeMall _frist_mall_equip;

	/// <summary>
	/// 当前选择的页码
	/// </summary>
	private int _cur_sel_page_id;

	protected override void OnInit()
    {

		// Handlers stay on the model until OnTerm removes the same three, so each subscription
		// here needs a matching removal there.
		_trade_ctrl.model.TradeMallUpdateEvent += TradeMallUpdateEvent;
		_trade_ctrl.model.TradeMallLastPageEvent += TradeMallLastPageEvent;
		_trade_ctrl.model.BuyOKEvent += BuyOKEvent;
    }

	protected override void OnShow()
    {
		UpdateTradeTypesUI();
		// Requests page 1, then renders at once from whatever the model already holds; the redraw
		// for the new data comes through TradeMallUpdateEvent.
		ReqGetTradeMall(1, is_clear_other: true);
		UpdateTradeEquipsUI();
		TradeMainPanel panel = base.GetParentLogic() as TradeMainPanel;
		// A sub tab name stored on the parent panel is applied only when it is non-empty.
		bool is_no_sub_tab = string.IsNullOrEmpty(panel.sel_sub_tab_name);
		if (!is_no_sub_tab)
		{
			SelSubTab(panel);
		}
	}

    protected override void OnHide()
    {
		
	}

    protected override void OnTerm()
    {
		_trade_ctrl.model.TradeMallUpdateEvent -= TradeMallUpdateEvent;
		_trade_ctrl.model.TradeMallLastPageEvent -= TradeMallLastPageEvent;
		_trade_ctrl.model.BuyOKEvent -= BuyOKEvent;
	}

    protected override void OnChange(string id)
    {
		// Only the "TradeMall.Update" id triggers a reload from page 1; every other id is ignored.
		bool is_refresh = id == "TradeMall.Update";
		if (is_refresh)
		{
			ReqGetTradeMall(1, is_clear_other: true);
			return;
		}
	}
                        
    protected override void OnClick(string id)
    {
		TradeMall trade_mall;
        // IndexOf returning 0 means the id starts with "item_", the prefix of listing rows.
        if ((id.IndexOf("item_") == 0))
        {
			// The clicked listing's page is recorded so that a later BuyOKEvent reloads that same
			// page.
			trade_mall = _cur_sender.GetData() as TradeMall;
			RecordCurSelInfo(trade_mall);
			EquipTipsPanel.Show(trade_mall.equip_id, trade_mall, 0ul);
		}
        else
        {
			if (id == "bt_print")
			{
				// The buy button's parent is the row object that SetTradeMallEquipItem gave the
				// TradeMall data, so the purchase uses that row's listing.
				trade_mall = ((Component)_cur_sender).transform.parent.gameObject.GetData() as TradeMall;
				_trade_ctrl.SendBuy(trade_mall);
				return;
			}
			if (id == "skip_page_left_btn")
			{
				UnityEngine.UI.ToggleGroup tg_type = base.FindChild<UnityEngine.UI.ToggleGroup>("TypeList", false, true);
				TradeTypeBase type = tg_type.GetFirstSelected().GetData() as TradeTypeBase;
				EquipBase equipBase = DB.EquipBaseMap[_frist_mall_equip.equip_id];
				// Asks for the model's current page plus one, without is_clear_other; for example,
				// current page 2 requests page 3.
				ReqGetTradeMall(_trade_ctrl.model.GetCurPageId(type.id, profs) + 1);
				return;
			}
		}
	}

	private void TradeMallUpdateEvent()
    {
		UpdateUI();
	}

	private void TradeMallLastPageEvent()
    {
		// Model events fire whether or not this tab is shown, so the tip appears only while it is
		// visible.
		if (base.Visible)
        {
			BaseMM.notice.ShowTip(Lang.GetString("[@@trade_mall_logic_last_page"), false, false);
		}
	}

	private void BuyOKEvent(bool is_ok)
    {
		if (base.Visible)
        {
            if (!is_ok)
            {
				BaseMM.notice.ShowTip(Lang.GetString("[@@trade_mall_logic_error"), false, false);
			}
			// The recorded page is reloaded whether or not the purchase succeeded.
			ReqGetTradeMall(_cur_sel_page_id);
		}
	}

    public override void OnSelSubTab(string sel_sub_id)
    {
		if (this.Visible)
		{
			// The sub tab id is a TradeTypeBase id in decimal text; Convert.ToInt32 throws on
			// non-numeric text.
			int sel_type_id = Convert.ToInt32(sel_sub_id);
			TradeTypeBase sel_type = DB.TradeTypeBaseMap[sel_type_id];
			UnityEngine.UI.List list = this.FindChild<UnityEngine.UI.List>("TypeList", false, true);
			// Only selects the toggle and redraws from the model's data; no new request is sent
			// here.
			list.SelectItemByData(sel_type, true, true);
			UpdateTradeEquipsUI();
		}
	}

	private void UpdateUI()
    {
        if (this.Visible)
		{
			UpdateTradeTypesUI();
			UpdateTradeEquipsUI();
		}
	}

	private void UpdateTradeTypesUI()
    {
		UnityEngine.UI.List list = this.FindChild<UnityEngine.UI.List>("TypeList", false, true);
		List<TradeTypeBase> type_list = GetSubMenus();
		list.UpdateItems<TradeTypeBase>(type_list, SetTradeTypeItemData, 0);
	}

    private void SetTradeTypeItemData(GameObject go_type_item, TradeTypeBase item_data)
    {
		go_type_item.FindChild("Icon", false, true).SetSprite("trade_types/" + item_data.pic_id);
		// Storing the type on the item is what lets GetFirstSelected().GetData() return it in the
		// other methods.
		go_type_item.SetData(item_data);
		go_type_item.FindChild("title", false, true).SetText(item_data.title);
	}

	private void UpdateTradeEquipsUI()
    {
		GameObject parent = this.FindChild("EquipListAndPageBtn", false, true);
		UnityEngine.UI.ToggleGroup tg_type = this.FindChild<UnityEngine.UI.ToggleGroup>("TypeList", false, true);

		TradeTypeBase type = tg_type.GetFirstSelected().GetData() as TradeTypeBase;
		SafeDictionary<int, EquipBase> equip_bases = DB.EquipBaseMap;
		List<TradeMall> list = _trade_ctrl.model.GetTradeMallList(type.id, profs);
		bool has_equip = false;

		//开始第一条装备
		if (list.Count > 0)
		{
			// Only the first listing decides whether anything is shown. For an aggregate category
			// (equip_sort_id 0), it shows when the first item's own trade type has
			// equip_base_sort_id 1 and the item's prof is in profs. For a specific category
			// matching the item's type, it shows unless equip_base_sort_id is 1 and the prof is
			// missing from profs.
			TradeMall first_equip = list[0];
			EquipBase equip_base = DB.EquipBaseMap[first_equip.equip_id];
			int tradeTypeBaseId = TradeUtils.GetTradeTypeBaseId(equip_base);
			if (type.equip_sort_id == 0)
			{
				TradeTypeBase curTypeBase = DB.TradeTypeBaseMap[tradeTypeBaseId];
				has_equip = curTypeBase.equip_base_sort_id == 1 && profs.Contains(equip_base.prof);
			}
			else if (type.id == tradeTypeBaseId)
			{
				has_equip = type.equip_base_sort_id != 1 || profs.Contains(equip_base.prof);
			}
		}
		//结束第一条装备

        if (!has_equip)
        {
			// Returns before EquipList is updated, so that list is left as the previous render
			// left it.
			parent.FindChild("nothing_tip_img", false, true).SetActive(true);
			parent.FindChild("page_btn_group", false, true).SetActive(false);
			return;
		}

		parent.FindChild("nothing_tip_img", false, true).SetActive(false);
		parent.FindChild("page_btn_group", false, true).SetActive(true);

		// Copying keeps the placeholder row out of the model's own list.
		List<TradeMall> eq_list = new List<TradeMall>();
		for (int i = 0; i < list.Count; i++)
		{
			eq_list.Add(list[i]);
		}

		// Ten listings per page: a placeholder row is added when the list fills every page up to
		// the current one. On page 2, for example, 20 listings add it and 15 do not.
		if (eq_list.Count >= 10 * _trade_ctrl.model.GetCurPageId(type.id, profs))
		{
			TradeMall equip = new TradeMall();
			equip.unique_key = "10000";
			equip.equip_id = eq_list[0].equip_id;
			eq_list.Add(equip);
		}

		UnityEngine.UI.List list_frame = parent.FindChild<UnityEngine.UI.List>("EquipList", false, true);
        list_frame.UpdateItems<TradeMall>(eq_list, SetTradeMallEquipItem, 0);
		// Kept as the first row shown, which the next-page click reads.
		_frist_mall_equip = eq_list[0];
	}

    private void SetTradeMallEquipItem(GameObject go_item, TradeMall item_data)
    {
        // Rows are reused, so the placeholder hides all children except the next-page button and
        // shrinks to 80; normal rows below restore their children and a height of 108.
        if (item_data.unique_key == "10000")
        {
			go_item.name = "next_page_item";
			go_item.SetChildsActive(false);
			go_item.FindChild("skip_page_left_btn", false, true).SetActive(true);
			go_item.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 80);
			return;
		}

		go_item.SetChildsActive(true);
		go_item.FindChild("skip_page_left_btn", false, true).SetActive(false);
		go_item.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 108);
		go_item.SetData(item_data);

        Button bt = go_item.FindChild<Button>("bt_print", false, true);
		// Buying is disabled on the player's own listings.
		if (PluginMM.role.model.role.id == item_data.saler_character_id)//如果是自己的装备
		{
            bt.interactable = false;
		} 
		else
        {
            bt.interactable = true;
		}

		GameObject go_right = go_item.FindChild("PriceAndRight", false, true);
        equip_ext.SetEquipBoxNoTips(go_item.FindChild("Equipcard/Item/DynamicEquipIcon", false, true), item_data.equip_id, item_data.sale_num, 0, 2, true);
		EquipBase base_equip = DB.EquipBaseMap[item_data.equip_id];
		equip_ext.SetEquipTitle(go_item.FindChild("Equipcard/Item/title", false, true), base_equip);
		go_item.FindChild("Equipcard/Intro", false, true).SetText(base_equip.intro);
		go_item.FindChild("Price", false, true).SetText(item_data.sale_gold.ToString());
		go_right.FindChild("ExpriedTime", false, true).SetText(item_data.saler_nick);

        GameObject zhebeiFlag = mygui_ext.FindChild(go_item, "ZhBeiImg_Bg", false, true);
		// The ZhBei flag needs both the equipment check and the quality comparison from the
		// equipment bar control.
		bool is_zhbei = EquipUtils.IsZhBei(base_equip) && PluginMM.equipBarControl.IsBetterZhBeiByQuality(item_data.equip_id);
        zhebeiFlag.SetActive(is_zhbei);

		go_item.FindChild("comment_tip_img", false, true).SetActiveIfNeed(item_data.has_sale_pass);
    }

    /// <summary>
    /// 获取子类
    /// </summary>
    /// <returns></returns>
    private List<TradeTypeBase> GetSubMenus()
    {
        List<TradeTypeBase> res = new List<TradeTypeBase>();
        for (int i = 0; i < DB.TradeTypeBaseList.Count; i++)
        {
            TradeTypeBase tb = DB.TradeTypeBaseList[i];
            // A category is kept when its equip_base_sort_id matches this tab's field and its
            // func_open_id is 0 or less, or is open for the area.
            bool equal = tb.equip_base_sort_id == equip_base_sort_id;
            if (equal)
            {
                bool is_not_open = tb.func_open_id > 0 && !PluginMM.func_open.IsFuncOpenForArea(tb.func_open_id, false);
                if (!is_not_open)
                    res.Add(tb);
            }
        }

        return res;
    }

   
    /// <summary>
    /// 请求获取交易所装备
    /// </summary>
    private void ReqGetTradeMall(int page_id, bool is_clear_other = false)
    {
        UnityEngine.UI.ToggleGroup tg_type = this.FindChild<UnityEngine.UI.ToggleGroup>("TypeList", false, true);
        object obj_type = tg_type.GetFirstSelected().GetData();
        // With no selected toggle data, no request is sent.
        bool is_selected = obj_type != null;
        if (is_selected)
        {
            TradeTypeBase type = obj_type as TradeTypeBase;
            // The category's daoju_function_types array is sent as the list of sub types.
            List<int> subTypes = ConvertUtils.ArrayToList<int>(type.daoju_function_types);
            _trade_ctrl.model.SendGetTradeMall(type.equip_sort_id, subTypes, profs, page_id, is_clear_other);
        }
    }

    /// <summary>
    /// 记录当前选择的信息
    /// </summary>
    /// <param name="trade_mall"></param>
    private void RecordCurSelInfo(TradeMall trade_mall)
    {
        // The page comes from the listing's position among the model's listings for the same
        // equip_id, ten per page: index 0–9 gives page 1 and index 10 gives ceil(11/10) = 2. If
        // the listing is not found, page 1 is used.
        List<TradeMall> mall_list = _trade_ctrl.model.GetTradeMallList(trade_mall.equip_id);
        int index = mall_list.IndexOf(trade_mall);
        if (index != -1)
        {
            _cur_mall_equip = trade_mall;
            _cur_sel_page_id = (int)Math.Ceiling((index + 1) / 10.0);
        }
        else
        {
            _cur_mall_equip = null;
            _cur_sel_page_id = 1;
        }
    }


}
