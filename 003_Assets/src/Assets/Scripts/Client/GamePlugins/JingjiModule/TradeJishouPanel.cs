/*
 * Drives the dialog for putting an item up for consignment sale, where the item arrives through
 * trade_item. On show, UpdateUI fills the dialog from trade_item and sets its quantity controls
 * and minimum price. When sell is clicked, OnClick reads the quantity, price and password and
 * sends one of two trade requests, chosen by whether item_data is a bag item (ChItemPackage) or an
 * existing listing (CharacterTradePackage).
 */
using System;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x02000172 RID: 370
internal class TradeJishouPanel : MyPanel2
{
	// Token: 0x06000D8B RID: 3467 RVA: 0x00078948 File Offset: 0x00076B48
	protected override void OnInit()
	{
	}

	// Token: 0x06000D8C RID: 3468 RVA: 0x0007894A File Offset: 0x00076B4A
	protected override void OnShow()
	{
		// UpdateUI reads trade_item at once, so callers must assign trade_item before showing the
		// panel.
		this.UpdateUI();
	}

	// Token: 0x06000D8D RID: 3469 RVA: 0x00078952 File Offset: 0x00076B52
	protected override void OnHide()
	{
	}

	// Token: 0x06000D8E RID: 3470 RVA: 0x00078954 File Offset: 0x00076B54
	protected override void OnChange(string id)
	{
		// Only the "show" change recolours the name text; any other id is ignored.
		if (id != "show")
		{
			return;
		}
		base.FindChild<Text>("panel_equip/name_text", false, true).color = TextStyleUtils.GetColor(TextStyleId.C_301);
	}

	// Token: 0x06000D8F RID: 3471 RVA: 0x00078980 File Offset: 0x00076B80
	protected override void OnClick(string id)
	{
		if (id == null)
		{
			return;
		}
		if (id == "sell_btn")
		{
			GameObject gameObject = base.FindChild("panel_equip_select", false, true);
			// Items for which IsZhBei is true always sell one unit; other items use the quantity
			// picker, which UpdateUI limits to 1..stack_num.
			int num = EquipUtils.IsZhBei(this.trade_item.equip_id) ? 1 : gameObject.FindChild<NumberInput>("operate/number_input_new/number_input_min/number_input", false, true).Value;
			string text = gameObject.FindChild<InputField>("number_input_new/InputField", false, true).text;
			// An empty price stops here with a tip, before Convert.ToInt32 is reached.
			if (string.IsNullOrEmpty(text))
			{
				BaseMM.notice.ShowTip(Lang.GetString("#J237015"), false, false);
				return;
			}
			int price = Convert.ToInt32(text);
			// Prices below 2 are refused: 1 fails, 2 passes.
			if (price < 2)
			{
				BaseMM.notice.ShowTip(Lang.GetString("#J237016", new object[] { 1 }), false, false);
				return;
			}
			string password = mygui_ext.GetText(gameObject.FindChild("operate/password_input", false, true));
			// When function 179 is closed, the password is sent as an empty string.
			if (!PluginMM.func_open.IsFuncOpen(179))
			{
				password = "";
			}
			object itemData = this.trade_item.item_data;
			// An existing listing is re-listed by its unique_key with only the price and password,
			// so the quantity read above is not sent for it.
			if (!(itemData is ChItemPackage))
			{
				this._trade_ctrl.JishouUp((itemData as CharacterTradePackage).unique_key, price, password);
			}
			else
			{
				ChItemPackage chItemPackage = itemData as ChItemPackage;
				EquipBase equipBase = DB.EquipBaseMap[chItemPackage.equip_id];
				TradeTypeBase tradeTypeBase = null;
				TradeUtils.GetTradeTypeBaseId(equipBase.equip_sort_id, equipBase.function_type, out tradeTypeBase);
				bool notOpen = false;
				// A bag item is blocked only when its trade type has a positive func_open_id that
				// is not open for this area; then no request is sent, but the panel still hides.
				if (tradeTypeBase != null && tradeTypeBase.func_open_id > 0)
				{
					notOpen = !PluginMM.func_open.IsFuncOpenForArea(tradeTypeBase.func_open_id, true);
				}
				if (!notOpen)
				{
					this._trade_ctrl.JishouEquip(chItemPackage.ch_equip_id, num, price, password);
				}
			}
			base.Hide();
			return;
		}
		if (id == "equip_box")
		{
			// Reads the item that UpdateUI attached to equip_box.
			TradeJishouItemData tradeJishouItemData = mygui_ext.GetData(this._cur_sender) as TradeJishouItemData;
			EquipTipsPanel.ShowZhbei(tradeJishouItemData.item_data, false, 0UL, true);
			return;
		}
		if (id == "operate/ten_up_btn")
		{
			// The two buttons shift the price by 10 in either direction.
			base.FindChild<NumberInput>("operate/price_value/price_input", false, true).Value += 10;
			return;
		}
		if (id == "operate/ten_down_btn")
		{
			base.FindChild<NumberInput>("operate/price_value/price_input", false, true).Value -= 10;
		}
	}

	// Token: 0x06000D90 RID: 3472 RVA: 0x00078B83 File Offset: 0x00076D83
	private void JishouOKEvent()
	{
		BaseMM.notice.ShowTip(Lang.GetString("#J237014"), false, false);
	}

	// Token: 0x06000D91 RID: 3473 RVA: 0x00078BA4 File Offset: 0x00076DA4
	private void UpdateUI()
	{
		// A hidden panel skips the refresh; OnShow calls it again once the panel is visible.
		if (!base.Visible)
		{
			return;
		}
		EquipBase equipBase = DB.EquipBaseMap[this.trade_item.equip_id];
		GameObject gameObject2 = base.FindChild("equip_box", false, true);
		mygui_ext.SetData(gameObject2, this.trade_item);
		equip_ext.SetEquipBoxNoTips(gameObject2, this.trade_item.equip_id, 1, 0, 2, true);
		equip_ext.SetEquipTitle(base.FindChild("panel_equip/equip_name_text", false, true), equipBase);
		GameObject gameObject4 = base.FindChild("panel_equip_select", false, true);
		mygui_ext.SetText(gameObject4.FindChild("operate/price_text/value_text", false, true), "/" + TradeUtils.GetJishouNeedSilver().ToString());
		mygui_ext.SetText(gameObject4.FindChild("operate/time_text/value_text", false, true), 24.ToString() + Lang.GetString("#J237017"));
		GameObject gameObject3 = gameObject4.FindChild("panel_equip_type/label_number", false, true);
		NumberInput numberInput2 = gameObject4.FindChild("operate/number_input_new/number_input_min/number_input", false, true).GetComponent<NumberInput>();
		// There are three layouts. A stackable bag item shows the picker, starting at 1. A bag
		// item with IsZhBei true shows a fixed label instead. An existing listing shows its
		// sale_num, stored in stack_num, as the label.
		if (!(this.trade_item.item_data is CharacterTradePackage))
		{
			if (!EquipUtils.IsZhBei(this.trade_item.equip_id))
			{
				numberInput2.gameObject.SetActive(true);
				gameObject3.SetActive(false);
				numberInput2.Value = 1;
				numberInput2.MaxValue = this.trade_item.stack_num;
			}
			else
			{
				mygui_ext.SetTextAndActive(gameObject3, "兽决书");
				numberInput2.gameObject.SetActive(false);
			}
		}
		else
		{
			mygui_ext.SetTextAndActive(gameObject3, this.trade_item.stack_num.ToString());
			numberInput2.gameObject.SetActive(false);
		}
		GameObject priceObject = gameObject4.FindChild("operate/price_value/price_input", false, true);
		NumberInput numberInput = priceObject.GetComponent<NumberInput>();
		bool showMinPrice = PluginMM.func_open.IsFuncOpen(194);
		// Later steps override this minimum. First comes trade_min_price when function 194 is
		// open, otherwise 0. Next comes a positive per-area field; for example, a value of 50
		// makes 50 both the minimum and the start value. Last comes jp_trade_min_price under JP
		// with 194 open.
		numberInput.MinValue = (showMinPrice ? equipBase.trade_min_price : 0);
		numberInput.Value = (showMinPrice ? equipBase.trade_min_price : 0);
		try
		{
			// Any exception from the reflective lookup or the conversion is swallowed, so the
			// earlier minimum stays.
			object fieldValue = ReflectionUtils2.GetFieldValue(equipBase, BuilderConfig.area_id + "_trade_min_sale_count");
			if (fieldValue != null)
			{
				int num = Convert.ToInt32(fieldValue);
				if (num > 0)
				{
					numberInput.MinValue = num;
					numberInput.Value = num;
				}
			}
		}
		catch (Exception)
		{
		}
		if (BaseApp.IsJP && showMinPrice)
		{
			numberInput.MinValue = equipBase.jp_trade_min_price;
			numberInput.Value = equipBase.jp_trade_min_price;
		}
		mygui_ext.SetText(base.FindChild("bottom_text/text1", false, true), Lang.GetString("#J237031", new object[] { 10f }));
		priceObject.FindChild("operate/ten_up_btn", false, true).SetActive(true);
		priceObject.FindChild("operate/ten_down_btn", false, true).SetActive(true);
		// The sell button appears only while function 179 is open, the same check that decides
		// whether the password is sent.
		base.FindChild("operate/sell_btn", false, true).SetActive(PluginMM.func_open.IsFuncOpen(179));
	}

	// Token: 0x04000F75 RID: 3957
	private TradeControl _trade_ctrl;

	// Token: 0x04000F76 RID: 3958
	public TradeJishouItemData trade_item;
}
