/*
 * Shows a tooltip popup for one item. OnShow fills in the icon, title, enhancement level, quality
 * title and description, and for an auction listing also the seller and starting price.
 * ShowFunction then picks which bottom buttons appear and stores a PackagePanel.ClickBtnInfo on
 * each one. OnClick later reads that data back from the clicked button (_cur_sender) and passes
 * the click type and item to packageControl, or runs a custom callback or auction navigation
 * instead. The static Show overloads hide any open DaojuTipsPanel, fill the public fields that
 * OnShow reads, and only then call Show.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using mygui2;

using entity;

// 道具Tips弹窗
public class DaojuTipsPanel: MyPanel2 {

    /// <summary>
    /// The item being shown. OnShow uses it without a null check, so every Show path must set it
    /// before the panel opens.
    /// </summary>
    public ChItemPackage ch_item_package = null;
    /// <summary>
    /// Extra context for the panel. A TradeMall or CharacterTradePackage switches it to trade
    /// buttons, and this value is what btn1_diy_func receives.
    /// </summary>
    public object Param = null;
    /// <summary>
    /// Set to true only by Show(ChItemPackage). When false, btn1 and btn2 are hidden, except that a
    /// custom btn1 label can still show btn1.
    /// </summary>
    public bool is_player_own_equip = false;
    public bool ShowShareFlag = false;
    /// <summary>
    /// Custom label and action for btn1. The label overrides whatever ShowFunction chose, and the
    /// action, when set, runs before any trade or package handling in btn1_onclick.
    /// </summary>
    public string btn1_diy_txt = null;
	public Action<object> btn1_diy_func = null;

	override protected void OnShow() {
        var equip_id = this.ch_item_package.equip_id;
        var equipinfo = DB.EquipBaseMap[equip_id];

        GameObject equip_item_box = this.FindChild("UI/ItemTips", false, true); //装备icon
        equip_ext.SetEquipBoxUI(equip_item_box, equip_id, this.ch_item_package.stack_num, 0, 2, true, false, false, -1);

		GameObject level_or_stack = this.FindChild("UI/ItemTips/ItemLevel", false, true);	//获取强化等级或者道具

        var item_title_text = this.FindChild("UI/ItemTips/ItemTitleText", false, true);  //道具物品标题
        PackageUtils.SetItemTitleText(item_title_text, equipinfo);

		//强化等级大于1时显示强化等级
        if (equipinfo.ch_level <= 1) {
			level_or_stack.FindChild("text", false, true).SetActive(false);
		} else {
			// Any enhancement level above 1 is passed to SetTextByArgs and the label is shown;
			// levels 0 and 1 leave it hidden.
			level_or_stack.FindChild("text", false, true).SetTextByArgs(equipinfo.ch_level);
			level_or_stack.FindChild("text", false, true).SetActive(true);
		}

        // 绿装红装标题
        GameObject equip_title = this.FindChild("UI/ItemTips/EquipTitle", false, true);
        // order_by -1 marks the synthetic package built by the EquipBase Show overloads, which
        // skips the quality title entirely.
        if (this.ch_item_package.order_by == -1) {
            equip_title.SetActive(false);
        } else {
            string equipName = PackageUtils.SetItemTitle(ch_item_package, equipinfo, equip_item_box);
            // An empty name from SetItemTitle means no title applies, so the label is hidden
            // rather than left blank.
            if (equipName == "") {
                equip_title.SetActive(false);
            } else {
                equip_title.SetActive(true);
                equip_title.SetTextByArgs(equipName);
            }
        }

        // 装备简述
        this.FindChild("desc", false, true).SetTextAndActive(equipinfo.intro);

        GameObject tradeBtnParent = this.FindChild("tradeBtnParent", false, true);
        //拍卖物品显示竞价信息
        if (Param is TradeMall) {
            tradeBtnParent.SetActive(true);
            TradeMall mall = Param as TradeMall;
            // Builds the owner label plus the seller nick, a line break, then the starting price
            // label, a space and sale_gold. string.Concat calls ToString on each element, so
            // sale_gold is formatted by its own type.
            List<object> diyTxt = new List<object>()
            {
                Lang.GetString("TThingOwner"),
                mall.saler_nick,
                "\n",
				Lang.GetString("初始价格: "),
				" ",
				mall.sale_gold,
            };
            this.FindChild("comeFrom/Text", false, true).SetText(string.Concat(diyTxt));
            // The bid button is disabled when the current role's id matches the seller's character
            // id.
            mygui_ext.FindChild<UnityEngine.UI.Button>(tradeBtnParent, "tradeBtn1", false, true).interactable = PluginMM.role.model.role.id != mall.saler_character_id;
        } else {
            tradeBtnParent.SetActive(false);
        }

		// Runs after the trade section, so the bottom buttons are chosen from the same Param that
		// decided tradeBtnParent.
		ShowFunction(equipinfo);

        // 分享按钮
        if (this.ch_item_package.order_by == -1) {
            this.FindChild("share_btn", false, true).SetActive(false);
        } else {
            this.FindChild("share_btn", false, true).SetActive(ShowShareFlag);
        }
    }

	//---------------- 按钮显示相关 ------------------
	private void ShowFunction(EquipBase equipinfo) {
        var bottomBtnParent = this.FindChild("SingleBottomParent", false, true);
        // The bottom row is always made visible; the branches below hide individual buttons as
        // needed.
        bottomBtnParent.SetActive(true);

        // 交易相关的按钮
        if (this.Param is TradeMall || this.Param is CharacterTradePackage) {
            // Trade contexts skip all package-based setup, including the preview button and any
            // custom btn1 label.
            tradeBtnFunction();
            return;
        }

		//是否显示物品预览按钮
		var fun_btn_1 = mygui_ext.FindChild(bottomBtnParent, "btn3", false, false);
        // This lookup may return null, so btn3 is treated as optional. When present, it carries
        // the EquipBase so OnClick can open the preview.
        if (fun_btn_1 != null)
        {
            fun_btn_1.SetActive(EquipUtils.IsEnPreview(equipinfo.id));
            mygui_ext.SetData(fun_btn_1, equipinfo);
        }

		var fun_btn_0 = this.FindChild("SingleBottomParent/btn1", false, true);
		var fun_btn_2 = this.FindChild("SingleBottomParent/btn2", false, true);

        // 非自己的物品只显示自定义按钮
        if (!is_player_own_equip)
        {
            fun_btn_0.SetActive(false);
            fun_btn_2.SetActive(false);
            if (!string.IsNullOrEmpty(this.btn1_diy_txt))
            {
                fun_btn_0.SetTextAndActive(btn1_diy_txt);
            }
            return;
        }

        // Each button gets its own ClickBtnInfo, so btn1 and btn2 can carry different click types
        // for the same item.
        PackagePanel.ClickBtnInfo dataBox1 = new PackagePanel.ClickBtnInfo();
        dataBox1.iteminfo = this.ch_item_package;
        PackagePanel.ClickBtnInfo dataBox2 = new PackagePanel.ClickBtnInfo();
        dataBox2.iteminfo = this.ch_item_package;
        mygui_ext.SetData(fun_btn_0, dataBox1);
        mygui_ext.SetData(fun_btn_2, dataBox2);

        // 仓库中的物品不显示功能按钮
        if (this.ch_item_package.is_storage)
        {
            fun_btn_0.SetActive(false);
            fun_btn_2.SetActive(false);
            return;
        }

        // Order matters here. package_type is tested before function_type. Within types 2 and 11,
        // specific item ids are checked first, then sort ids, then is_use, then open_function_id.
        // An item matching none of these hides btn1.
        if (equipinfo.package_type == 2 || equipinfo.package_type == 11)
        {
            fun_btn_0.SetTextAndActive(Lang.GetString("UI_item_button_use"));
            fun_btn_2.SetActive(false);
            if (equipinfo.id == 21011403)
            {
                dataBox1.clicktype = 18;
            }
            else if (equipinfo.id == 21010437)
            {
                dataBox1.clicktype = 20;
            }
            else if (equipinfo.id == 21011022)
            {
                dataBox1.clicktype = 26;
            }
            else if (equipinfo.equip_sort_id == 2102 && PluginMM.wing.model.RoleWingInfo.quality != 0)
            {
                dataBox1.clicktype = 15;
            }
            else if (equipinfo.equip_sort_id == 2103)
            {
                dataBox1.clicktype = 19;
            }
            else if (equipinfo.equip_sort_id == 2106)
            {
                dataBox1.clicktype = 30;
            }
            else if (equipinfo.is_use == 1)
            {
                dataBox1.clicktype = 1;
            }
            else if (equipinfo.open_function_id != 0)
            {
                dataBox1.clicktype = 16;
            }
            else
            {
                fun_btn_0.SetActive(false);
            }
        }
        else if (equipinfo.package_type == 3)
        {
            fun_btn_0.SetTextAndActive(Lang.GetString("UI_pack_equip"));
            dataBox1.clicktype = 2;
            fun_btn_2.SetTextAndActive(Lang.GetString("UI_pack_sell"));
            dataBox2.clicktype = 3;
            fun_btn_0.SetActive(false);
        }
        else if (equipinfo.package_type == 200)
        {
            fun_btn_0.SetTextAndActive(Lang.GetString("UI_pack_callmount"));
            dataBox1.clicktype = 17;
            fun_btn_2.SetActive(false);
        }
        else if (equipinfo.package_type == 14
            || equipinfo.package_type == 15
            || equipinfo.package_type == 12
            || equipinfo.package_type == 17)
        {
            fun_btn_0.SetTextAndActive(Lang.GetString("UI_pack_equip"));
            fun_btn_2.SetActive(false);
            fun_btn_0.SetActive(false);
            dataBox1.clicktype = 10;
        }
        else if (equipinfo.package_type == 4)
        {
            fun_btn_0.SetTextAndActive(Lang.GetString("UI_item_button_use"));
            fun_btn_2.SetActive(false);
            if (equipinfo.id == 21010702)
            {
                dataBox1.clicktype = 12;
            }
            else if (equipinfo.id == 21010003)
            {
                dataBox1.clicktype = 13;
            }
            else
            {
                fun_btn_0.SetActive(false);
            }
        }
        else if (equipinfo.function_type == 54)
        {
            fun_btn_0.SetActive(false);
            fun_btn_2.SetActive(false);
        }
        else
        {
            // Any remaining item gets a generic use button with click type 1 and no second button.
            fun_btn_0.SetTextAndActive(Lang.GetString("UI_item_button_use"));
            fun_btn_2.SetActive(false);
            dataBox1.clicktype = 1;
        }

        // 自定义功能
        if (!string.IsNullOrEmpty(this.btn1_diy_txt))
        {
            // Applied last, so a custom label shows btn1 again even when a branch above hid it.
            fun_btn_0.SetTextAndActive(btn1_diy_txt);
        }
	}

    //---------------- Clickup相关 ------------------
    protected override void OnClick(string id) {
        // btn1 and btn2 close the panel after their handler runs, and tradeBtn1 closes it after
        // sending the bid. share_btn and btn3 leave the panel open.
        switch (id) {
        case "btn1":
            btn1_onclick();
            Hide();
            break;
        case "btn2":
            btn2_onclick();
            Hide();
            break;
        case "tradeBtn1":
            // 竞价确认
            PluginMM.trade.SendBuy(Param as TradeMall);
            Hide();
            break;
        case "share_btn":
            PluginMM.packageControl.SendItemShare(ch_item_package.equip_id, 0);
            break;
        case "btn3":
            {
                // Reads back the EquipBase that ShowFunction stored on btn3.
                var equipinfo = mygui_ext.GetData(this._cur_sender) as EquipBase;
                EquipPreviewPanel.Show(equipinfo);
            }
            break;
        default:
            return;
        }
    }

    //点击第一个按钮进行的操作
    void btn1_onclick() {
        // A custom callback takes priority over trade and package handling and receives Param.
        if (btn1_diy_func != null) {
            btn1_diy_func(Param);
            return;
        }
        if (Param is TradeMall || Param is CharacterTradePackage) {
          tradeDealOnClick();
          return;
        }
		// Reads the ClickBtnInfo that ShowFunction stored on the clicked button and dispatches its
		// click type together with the item.
		var dataBox0 = mygui_ext.GetData(this._cur_sender) as PackagePanel.ClickBtnInfo;
		PluginMM.packageControl.ResolveItemFunctionClick(dataBox0.clicktype, dataBox0.iteminfo);
    }


    //点击第二个按钮进行的操作
    void btn2_onclick() {
        if (Param is TradeMall || Param is CharacterTradePackage) {
          tradeDealOnClick();
          return;
        }
		var dataBox = mygui_ext.GetData(this._cur_sender) as PackagePanel.ClickBtnInfo;
		PluginMM.packageControl.ResolveItemFunctionClick(dataBox.clicktype, dataBox.iteminfo);
    }

    //竞拍物品
    void tradeDealOnClick() {
        // Only auction listings navigate; a click in a CharacterTradePackage context returns here
        // without doing anything.
        if (!(this.Param is TradeMall)) {
          return;
        }
        // The direction is chosen by comparing the button's current text with the localized
        // previous/next labels, so it depends on the texts that tradeBtnFunction set.
        var txt = mygui_ext.GetText(this._cur_sender);
        var tradeMall = this.Param as TradeMall;
        var mallList = PluginMM.trade.model.GetTradeMallList(tradeMall.equip_id);
        var currentMallIdx = mallList.IndexOf(tradeMall);
        if (currentMallIdx == -1) {
          BaseMM.notice.ShowTip(Lang.GetString("UI_trade_mall_sure"), false, false);
        }
        if (txt == Lang.GetString("UI_view_trade_mall_pre")) {
          if (currentMallIdx - 1 < 0) {
            BaseMM.notice.ShowTip(Lang.GetString("UI_trade_mall_first"), false, false);
            return;
          }
          // Opens EquipTipsPanel for the neighbouring listing in the same equip's list. For
          // example, at index 2 of 4, previous opens index 1 and next opens index 3.
          var mall = mallList[currentMallIdx - 1];
          EquipTipsPanel.Show(mall.equip_id, mall, 0ul);
        } else if (txt == Lang.GetString("UI_view_trade_mall_next")) {
          if (currentMallIdx + 1 >= mallList.Count) {
            BaseMM.notice.ShowTip(Lang.GetString("測試假數據！！"), false, false);
            return;
          }
          var mall = mallList[currentMallIdx + 1];
          EquipTipsPanel.Show(mall.equip_id, mall, 0ul);
        }
    }

	//---------------- 交易相关 ------------------

	//交易界面按钮委托
	void tradeBtnFunction() {
        var bottomBtnParent = this.FindChild("SingleBottomParent", false, true);
        GameObject btn_1 = mygui_ext.FindChild(bottomBtnParent, "btn1", false, true);
        GameObject btn_2 = mygui_ext.FindChild(bottomBtnParent, "btn2", false, true);
		// Listings with neighbours get navigation buttons. Index 0 shows only next on btn1, the
		// last index shows only previous on btn1, and a middle index shows previous on btn1 and
		// next on btn2. For example, with 3 listings at index 1, both buttons appear.
		if (Param is TradeMall) {
            var mall = Param as TradeMall;
            var mallList = PluginMM.trade.model.GetTradeMallList(mall.equip_id);
            var currentMallIdx = mallList.IndexOf(mall);

            // 不在列表中或只有一条竞拍时，不显示切换按钮
            if (currentMallIdx == -1 || mallList.Count <= 1) {
                btn_1.SetActive(false);
                btn_2.SetActive(false);
                return;
            }
            // 第一条竞拍
            if (currentMallIdx == 0) {
                mygui_ext.SetTextAndActive(btn_1, Lang.GetString("UI_view_trade_mall_next"));
                btn_2.SetActive(false);
                return;
            }
            // 最后一条竞拍
            if (currentMallIdx == mallList.Count - 1) {
                mygui_ext.SetTextAndActive(btn_1, Lang.GetString("UI_view_trade_mall_pre"));
                btn_2.SetActive(false);
                return;
            }
            mygui_ext.SetTextAndActive(btn_1, Lang.GetString("UI_view_trade_mall_pre"));
            mygui_ext.SetTextAndActive(btn_2, Lang.GetString("UI_view_trade_mall_next"));
            return;
		}
        if (Param is CharacterTradePackage) {
            // Character trade packages get only a bid label on btn1, which btn1_onclick routes to
            // tradeDealOnClick.
            mygui_ext.SetTextAndActive(btn_1, Lang.GetString("UI_TradeBid"));
            btn_2.SetActive(false);
        }
	}

    //-----------------
    static public void Show(entity.ChItemPackage param) {
        // Closes any open instance first, so only one tips panel is shown at a time.
        UIManager.HidePanel("DaojuTipsPanel");
        var panel = new DaojuTipsPanel();
        // Only this overload marks the item as owned, which enables the use, equip and sell
        // branches in ShowFunction.
        panel.is_player_own_equip = true;
        panel.ch_item_package = param;
        panel.Show();
    }

    static public void Show(int equip_id) {
        // Looks up the base data and opens an unowned view with showShare true and no Param.
        var equip_base = DB.EquipBaseMap[equip_id];
        Show(equip_base, true);
    }

    static public void Show(entity.EquipBase equip_base, bool showShare, object param = null) {
        UIManager.HidePanel("DaojuTipsPanel");
        var param_item = new entity.ChItemPackage();
        // Builds a one-item synthetic package. ch_equip_id is the negated base id, and order_by -1
        // makes OnShow hide the quality title and share button.
        param_item.ch_equip_id = -1 * equip_base.id;
        param_item.equip_id = equip_base.id;
        param_item.max_stack_num = equip_base.stack_num;
        param_item.order_by = -1;
        param_item.stack_num = 1;
        var panel = new DaojuTipsPanel();
        panel.is_player_own_equip = false;
        panel.ch_item_package = param_item;
        panel.Param = param;
        panel.ShowShareFlag = showShare;
        panel.Show();
    }

    /// <summary>
    /// Builds the same synthetic package as the overload above, but Param is the EquipBase itself,
    /// and btn1 shows the given label and runs the given callback with that EquipBase.
    /// </summary>
    static public void Show(entity.EquipBase equip_base, string btn1_diy_txt, Action<object> btn1_diy_func) {
        UIManager.HidePanel("DaojuTipsPanel");
        var param_item = new entity.ChItemPackage();
        param_item.ch_equip_id = -1 * equip_base.id;
        param_item.equip_id = equip_base.id;
        param_item.max_stack_num = equip_base.stack_num;
        param_item.order_by = -1;
        param_item.stack_num = 1;
        var panel = new DaojuTipsPanel();
        panel.is_player_own_equip = false;
        panel.ch_item_package = param_item;
        panel.Param = equip_base;
        panel.btn1_diy_txt = btn1_diy_txt;
	    panel.btn1_diy_func = btn1_diy_func;
        panel.Show();
    }
}
