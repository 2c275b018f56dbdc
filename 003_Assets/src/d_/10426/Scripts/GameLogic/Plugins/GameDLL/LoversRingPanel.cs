/*
 * Lists the rings the player can buy from the lovers model's ring buy info and handles a purchase
 * click on any row. OnInit subscribes to the model's buy-info update event and OnTerm removes it,
 * so the list refills through UpdateUI on every show and every update while visible. Each row's
 * confirm button stores its equipment id, which OnClick reads back from the clicked sender. A
 * ring's position in ring_ids sets its pricing: index 0 is the first ring, paid in silver and
 * bought at once, while later rings ask for confirmation first.
 */
using System;
using System.Collections.Generic;
using PackWedding;
using entity;
using mygui2;
using UnityEngine;

internal class LoversRingPanel
	: MyPanel2
{
	#region input

	/// <summary>
	/// Supplies ring_ids, had_buy_item and the first-ring silver cost, and sends the buy request.
	/// </summary>
	private LoversControl _lovers_ctrl;

	private const string RING_PRICE_TEXT_KEY = "LANG_KEY_RING_PRICE";
	private const string FIRST_RING_PRICE_PREFIX = "PREFIX_FIRST_RING_PRICE";
	private const string RING_PRICE_PREFIX = "PREFIX_RING_PRICE";
	private const string EXTRA_RING_PRICE_PREFIX = "PREFIX_EXTRA_RING_PRICE";
	private const string RING_ICON_PATH = "PATH_RING_ICON/";

	#endregion // input

	#region events

	protected override void OnInit ()
	{
		// Removed again in OnTerm; without that, a terminated panel would keep getting update
		// callbacks.
		_lovers_ctrl.model.LoverRingBuyInfoUpdate += LoverRingBuyInfoUpdate;
	}

	protected override void OnShow ()
	{
		UpdateUI ();
	}

	protected override void OnHide ()
	{
	}

	protected override void OnTerm ()
	{
		_lovers_ctrl.model.LoverRingBuyInfoUpdate -= LoverRingBuyInfoUpdate;
	}

	protected override void OnClick (string id)
	{
		if (id == "ConfirmBtn") {

			B2C_WEDDING_WEDRING_INFO buy_info = _lovers_ctrl.model.lover_ring_buyinfo;
			// The id was stored on the button by SetLoverRingBuyItemData, so it always names the
			// row that was clicked.
			int equip_id = Convert.ToInt32 (_cur_sender.GetData ());
			int price = PluginMM.equipControl.model.GetEquipPrice (equip_id);
			bool is_first = equip_id == buy_info.ring_ids[0];
			Character chara = PluginMM.role.model.role;
			EquipBase equip = DB.EquipBaseMap [equip_id];

			if (is_first) {
				// Only the first ring is checked against silver here, and it is sent with no
				// confirmation dialog.
				if (chara.silver >= buy_info.first_ring_costsilver) {
					_lovers_ctrl.model.SendBuyLoverRing (equip_id);
				} else {
					// 银币不足提示 (首枚戒指)
					PluginMM.packageControl.ShowItemGet (89000002);
					BaseMM.notice.ShowTip (Lang.GetString ("wedding_silver_not_enough"));
				}
				return;
			}

			// 是否购买
			Action confirm_buy = () => {
				_lovers_ctrl.model.SendBuyLoverRing (equip_id);
			};

			string buy_tips;
			// Index 2 or later uses the RING_PRICE_TEXT_KEY price wording and may add an intimacy
			// note when function 178 is open; index 1 uses the consume tips for the price instead.
			if (buy_info.ring_ids.IndexOf (equip_id) >= 2) {
				buy_tips = Lang.GetString ("wedding_confirm_buy_tips", Lang.GetString (RING_PRICE_TEXT_KEY, price), 1, equip.title);
				if (PluginMM.func_open.IsFuncOpen (178)) {
					buy_tips += Lang.GetString ("wedding_opt_may_get_intimacy");
				}
			} else {
				buy_tips = Lang.GetString ("wedding_confirm_buy_tips", TipsUtils.GetConsumeTips (price, true), 1, equip.title);
			}

			// The buy request goes out only from the yes callback; the no path passes null and
			// does nothing.
			CommonMessagePanel.ShowYesNo ("", buy_tips, confirm_buy, null, "okay");

			return;
		}
	}

	protected override void OnChange (string id)
	{
	}

	#endregion // events

	#region actions

	private void LoverRingBuyInfoUpdate ()
	{
		UpdateUI ();
	}

	#endregion // actions

	#region ui

	private void UpdateUI ()
	{
		// Hidden panels skip the refresh; OnShow calls UpdateUI again, so updates missed while
		// hidden are picked up then.
		if (!Visible)
			return;

		UnityEngine.UI.List list = FindChild<UnityEngine.UI.List> ("equip_list");
		// Calls SetLoverRingBuyItemData once for each id in ring_ids, in list order.
		list.UpdateItems<int> (_lovers_ctrl.model.lover_ring_buyinfo.ring_ids, this.SetLoverRingBuyItemData);
	}

	private void SetLoverRingBuyItemData (UnityEngine.GameObject go_item, int equip_id)
	{
		B2C_WEDDING_WEDRING_INFO buy_info = _lovers_ctrl.model.lover_ring_buyinfo;
		EquipBase equip = DB.EquipBaseMap [equip_id];

		go_item.FindChild ("name").SetText (equip.title);
		go_item.FindChild ("Desc").SetText (equip.intro);

		// 首饰图标
		go_item.FindChild ("header").SetRawImage (RING_ICON_PATH + equip.pic_id);

		int price = PluginMM.equipControl.model.GetEquipPrice (equip_id);
		int first_ring_silver = buy_info.first_ring_costsilver;
		bool is_first = equip_id == buy_info.ring_ids[0];
		bool already_buy = buy_info.had_buy_item.Contains (equip_id);

		UnityEngine.GameObject go_btn = go_item.FindChild ("ConfirmBtn");
		go_btn.SetData (equip_id);

		// 已购买
		go_btn.GetComponent<UnityEngine.UI.Button> ().interactable = !already_buy;

		// 首饰置灰
		go_btn.GetComponent<UnityEngine.UI.Image> ().SetGray (already_buy);

		string notice_text;
		// For example, with ring_ids [a, b, c, d], a shows the first prefix plus the silver cost,
		// b the normal prefix plus its price, and c and d the extra prefix; any bought ring shows
		// the sold-out text.
		if (is_first) {
			notice_text = already_buy ? Lang.GetString ("mall_sellout_sale_btn") : FIRST_RING_PRICE_PREFIX + first_ring_silver;
		} else if (buy_info.ring_ids.IndexOf (equip_id) >= 2) {
			notice_text = already_buy ? Lang.GetString ("mall_sellout_sale_btn") : EXTRA_RING_PRICE_PREFIX + price;
		} else {
			notice_text = already_buy ? Lang.GetString ("mall_sellout_sale_btn") : RING_PRICE_PREFIX + price;
		}

		go_btn.SetText (notice_text);
	}

	#endregion // ui
}
