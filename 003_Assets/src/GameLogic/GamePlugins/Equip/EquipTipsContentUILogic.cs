/*
 * Fills one equipment tooltip panel from the item object handed to ShowEquip: a package item, an
 * equipped bar slot, a trade listing, a trade package entry or a bare ChEquip. ShowEquip gets the
 * template id and the per-character equip id from that object and loads the base record and the
 * character equip. It then calls the Update*UI helpers in turn to fill the title, combat value,
 * attributes, enchantments, strengthening, jewel slots, suit bonuses and trade info, and resizes
 * the panel last. Param holds the current object: OnShow renders it, OnHide clears it, and a model
 * event re-renders it when the updated equip id matches _ch_equip_id. UpdateJewelBoxUI and
 * SetJewelItem are static, so they work on any jewel box GameObject given a ChItemStrong.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public partial class EquipTipsContentUILogic : UILogic
{
	/// <summary>
	/// The object the tooltip currently shows. It is set by ShowEquip and cleared in OnHide, so
	/// update events that arrive while the panel is hidden are ignored.
	/// </summary>
	public object Param;
	/// <summary>
	/// Template id used to index DB.EquipBaseMap. If Param is none of the handled types, ShowEquip
	/// keeps the value from the previous call.
	/// </summary>
	private int _equip_id;
	/// <summary>
	/// Per-character equip id. For trade listings, trade packages and bare ChEquip it is set to the
	/// negated template id, so template 2301 gives -2301. OnOneChEquipUpdate compares this value to
	/// the updated equip's id.
	/// </summary>
	private int _ch_equip_id;

	/// <summary>
	/// When true, the panel acts as the comparison copy: ShowEquip looks up data with gcid 0 and
	/// leaves the sibling ContrastContent height alone.
	/// </summary>
	public bool is_contrast;
	/// <summary>
	/// The share button is shown only when this is true, the viewed role is the player's own and
	/// the item is owned; see the last line of ShowEquip.
	/// </summary>
	public bool is_show_share_btn;

	protected override void OnInit()
	{
		// This subscription must be paired with the removal in OnTerm, or the model keeps calling
		// back into a terminated panel.
		PluginMM.equipControl.model.OnOneChEquipUpdate += OnOneChEquipUpdate;
	}

	protected override void OnTerm()
	{
		PluginMM.equipControl.model.OnOneChEquipUpdate -= OnOneChEquipUpdate;
	}

	protected override void OnShow()
	{
		// Showing the panel with no item hides the whole GameObject instead of rendering stale or
		// empty data.
		if (Param == null)
		{
			gameObject.SetActive(false);
			return;
		}

		ShowEquip(Param);
	}

	private void OnOneChEquipUpdate(ChEquip ch_equip)
	{
		if (Param == null)
			return;
		// Only an update to the equip currently displayed triggers a redraw. Param has already
		// been checked, so nothing redraws after OnHide.
		if (_ch_equip_id != ch_equip.id)
			return;

		ShowEquip(Param);
	}

	protected override void OnClick(string id)
	{
		// The buy request is sent only when the shown item is a trade listing, so a BuyButton
		// click on any other item type does nothing.
		if (id == "BuyButton" && Param is TradeMall)
		{
			PluginMM.trade.SendBuy(Param as TradeMall);
		}
		else if (id == "AddiEffect")
		{
			// Shares the item by both ids. For non-owned items the second id is the negated
			// template id.
			PluginMM.packageControl.SendItemShare(_equip_id, _ch_equip_id);
		}
	}

	protected override void OnHide()
	{
		Param = null;
	}

	public void ShanshouAddiEffects()
	{
		// Fades the AddiEffect node in from fully transparent through a named task. Starting it
		// again under the same name goes through StartTask with the same key.
		CanvasGroup canvas_group = FindChild("AddiEffect").GetComponent<CanvasGroup>();
		StartTask("Shanshou", Shanshou(canvas_group));
	}

	private IEnumerator Shanshou(CanvasGroup canvas_group)
	{
		canvas_group.alpha = 0f;
		// Runs the alpha tween to 1 over 1.5 as a sub-task. The yield of 1500 then holds the
		// coroutine for the task runner.
		Task.RunSubTask(UTween.ChangeAlpha(canvas_group, 1f, 1.5f, false));
		yield return 1500;
	}

	public void ShowEquip(object param)
	{
		// Param is stored before the Visible check, so a call made while hidden is rendered later
		// by OnShow.
		Param = param;

		// Comparison panels use gcid 0. UpdateEquipBaseInfoUI later swaps 0 for the player's own
		// gcid when it sets up the equip box.
		ulong gcid = is_contrast ? 0 : ObjUtils.GetGcid(GetRootLogic());

		if (!Visible)
			return;

		bool is_own_equip = false;
		bool is_real_itembar_equip = false;
		ChItemStrong item_strong = null;

		if (Param is ChItemPackage)
		{
			ChItemPackage item = Param as ChItemPackage;

			_equip_id = item.equip_id;
			_ch_equip_id = item.ch_equip_id;

			// order_by carries ownership in its sign: a positive value marks the player's own
			// item.
			if (item.order_by > 0)
				is_own_equip = true;
		}
		else if (Param is ChItemBar)
		{
			ChItemBar item = Param as ChItemBar;

			_equip_id = item.equip_id;
			_ch_equip_id = item.ch_equip_id;

			// The bar slot is found by the magnitude of order_by while the sign only marks
			// ownership. For example, order_by -12 looks up slot 12 for this gcid and is not
			// counted as owned.
			ChItemBar real_item_bar = PluginMM.equipBarControl.model.GetItemBar(Mathf.Abs(item.order_by), gcid);

			// Strengthening data is used only when the slot still holds this same character equip.
			// An item whose slot has since changed shows no strengthening.
			if (real_item_bar != null && real_item_bar.ch_equip_id == _ch_equip_id)
			{
				is_real_itembar_equip = true;
				item_strong = PluginMM.equipBarControl.model.GetItemStrong(Mathf.Abs(item.order_by), gcid);
			}

			if (item.order_by > 0)
				is_own_equip = true;
		}
		else if (Param is TradeMall)
		{
			TradeMall trade_mall = Param as TradeMall;

			_equip_id = trade_mall.equip_id;
			// Trade and bare-template items have no character equip id, so the negated template id
			// is used as the lookup key and the update-event key.
			_ch_equip_id = -1 * trade_mall.equip_id;
		}
		else if (Param is CharacterTradePackage)
		{
			CharacterTradePackage ctp = Param as CharacterTradePackage;

			_equip_id = ctp.equip_id;
			_ch_equip_id = -1 * ctp.equip_id;
		}
		else if (Param is ChEquip)
		{
			_equip_id = (Param as ChEquip).equip_id;
			_ch_equip_id = -1 * _equip_id;
		}

		EquipBase equip_base = DB.EquipBaseMap[_equip_id];
		ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(_ch_equip_id, _equip_id, gcid);
		GameObject own_equip_info = FindChild("Info/OwnEquipInfo", false, true);
		// Enchantment values start from the character equip. Trade items replace them below with
		// values parsed from the listing's JSON, and a ChEquip parameter replaces the equip object
		// itself.
		List<EquipAttrEffect> addi_effect = ch_equip.addi_effect_values;

		if (Param is TradeMall || Param is CharacterTradePackage)
		{
			string equip_json = Param is TradeMall
				? (Param as TradeMall).equip_json
				: (Param as CharacterTradePackage).equip_json;

			addi_effect = TradeUtils.GetTradeEquipAddiEffects(equip_json);
		}

		if (Param is ChEquip)
		{
			// A ChEquip parameter is shown as given, replacing the one fetched from the model.
			ch_equip = Param as ChEquip;

			_equip_id = ch_equip.equip_id;
			_ch_equip_id = -1 * _equip_id;
			addi_effect = ch_equip.addi_effect_values;
		}

		// The faction block appears only for the player's own equipped bar items.
		FindChild("FactionRelated", false, true).SetActive(Param is ChItemBar && ObjUtils.IsSelfRole(gcid));

		// Sort id 1015 on a slot that really holds this equip takes its title from the other_role
		// model's name lookup instead of the template title.
		if (is_real_itembar_equip && equip_base.equip_sort_id == 1015)
		{
			UpdateEquipBaseInfoUI(PluginMM.other_role.model.getShengBingName(gcid),
				ch_equip, equip_base, item_strong, addi_effect, gcid);
		}
		else
		{
			UpdateEquipBaseInfoUI(equip_base.title,
				ch_equip, equip_base, item_strong, addi_effect, gcid);
		}

		UpdateAddiEffectUI(ch_equip, addi_effect);

		bool is_resize = true;
		// Default heights: tips 340, info 176 and parent 473. The later branches override them,
		// and the last match wins.
		int tips_h = 340;
		int info_h = 176;
		int parent_h = 473;

		// A trade listing needs room for the trade info row, so the tips height rises to 416.
		// Strengthening data only comes from bar items, so the 490/323 values below never combine
		// with this one.
		if (Param is TradeMall)
			tips_h = 416;

		// The strengthening block and its divider line are shown or hidden together according to
		// whether a ChItemStrong was found.
		own_equip_info.FindChild("EquipTStrongData", false, true).SetActive(item_strong != null);
		own_equip_info.FindChild("StrongDataLine", false, true).SetActive(item_strong != null);

		if (item_strong != null)
		{
			UpdateEquipStrongDataUI(item_strong, gcid);

			tips_h = 490;
			info_h = 323;
		}

		GameObject qishi_info = own_equip_info.FindChild("QishiInfo", false, true);
		// The enchantment (qishi) block is hidden first and shown again only once at least one
		// entry produces a non-empty string.
		qishi_info.SetActive(false);
		own_equip_info.FindChild("QishiLine", false, true).SetActive(false);

		if (Param is ChItemBar && item_strong != null)
		{
			List go_list = qishi_info.FindChild("List", false, true).GetComponent<List>();
			// The list is cleared before refilling because this panel is reused across items.
			go_list.RemoveAllItems(false);

			if (item_strong.fumo != null)
			{
				for (int i = 0; i < item_strong.fumo.Count; i++)
				{
					string effect_str = qishiUtils.GetEffectString<Effects>(item_strong.fumo[i].effects, "");

					if (effect_str != "")
					{
						qishi_info.SetActive(true);

						GameObject go_item = go_list.AddItem();
						go_item.SetText(effect_str);
						// Each entry is colored by its own quality, not by the equip's quality.
						go_item.GetComponent<Text>().color = PackageUtils.GetColorByQuality(item_strong.fumo[i].quality);
					}
				}
			}
		}

		UpdateEquipOtherAttribUI(ch_equip, equip_base, gcid, is_real_itembar_equip, item_strong);

		// SuitInfo is reset to hidden on every show, so an item without a suit never keeps the
		// previous item's suit block.
		own_equip_info.FindChild("SuitInfo", false, true).SetActive(false);

		if (equip_base.suit_id != 0)
		{
			// Items with a suit skip the fixed resize and keep their current layout size, unless
			// the sort id 1015 check below turns resizing back on.
			is_resize = false;
			own_equip_info.FindChild("SuitInfo", false, true).SetActive(true);
			UpdateSuitInfoUI(FindChild("Info/OwnEquipInfo/SuitInfo", false, true), gcid);
		}

		if (equip_base.equip_sort_id == 1015)
		{
			// Sort id 1015 always uses 460/297 and forces a resize. This overrides the trade,
			// strengthening and suit settings above.
			tips_h = 460;
			info_h = 297;
			is_resize = true;
		}

		if (is_resize)
		{
			// The parent is set to the fixed height 473 first. minHeight on this element then sets
			// the tip's own height inside it.
			gameObject.transform.parent.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
				RectTransform.Axis.Vertical, parent_h);
			gameObject.GetComponent<LayoutElement>().minHeight = tips_h;

			if (!is_contrast)
			{
				// The main panel also sets the comparison sibling to the same minimum height, so
				// both tips line up side by side.
				gameObject.transform.parent.FindChild("ContrastContent").GetComponent<LayoutElement>().minHeight = tips_h;
			}

			FindChild("Info", false, true).GetComponent<RectTransform>().SetSizeWithCurrentAnchors(
				RectTransform.Axis.Vertical, info_h);
		}

		GameObject trade_info = FindChild("TradeInfo", false, true);

		if (Param is TradeMall)
		{
			trade_info.SetActive(true);

			TradeMall trade_mall = Param as TradeMall;

			// Builds the seller line from the localized seller label, the nickname, the price
			// label and the gold amount.
			string trade_str = string.Concat(new object[] {
				Lang.GetString("{1:trade_saler}"),
				trade_mall.saler_nick,
				" ",
				Lang.GetString("{1:trade_price}"),
				": ",
				trade_mall.sale_gold });

			FindChild("TradeInfo/Info", false, true).SetText(trade_str);

			// The buy button is disabled when the seller is the player's own role.
			trade_info.FindChild<Button>("BuyButton", false, true).interactable =
				PluginMM.role.model.role.id != trade_mall.saler_character_id;
		}
		else
		{
			trade_info.SetActive(false);
		}

		// The share button appears only when all three hold: sharing is enabled, the viewed role
		// is the player's own and the item is owned.
		FindChild("AddiEffect", false, true).SetActive(is_show_share_btn && ObjUtils.IsSelfRole(gcid) ? is_own_equip : false);
	}

	private void UpdateEquipBaseInfoUI(string equiptitle,
		ChEquip ch_equip, EquipBase equip_base, ChItemStrong item_strong, List<EquipAttrEffect> addi_effect_values, ulong gcid)
	{
		int equip_id = equip_base.id;

		GameObject top_title = FindChild("TopTitle");
		GameObject bottom = FindChild("Bottom");

		//装备名
		top_title.FindChild<Image>("EquipBorder").SetSprite(
			Path.EQUIP_ATLAS_DIR + "equip_bg_" + EquipUtils.GetEquipTitleBgSprite(equip_base.quality));

		// The mixer nickname is appended in white markup, [ffffff]...[-], and only when it is
		// present.
		string mixer_nick_str = string.IsNullOrEmpty(ch_equip.mixer_nick) ? "" : Lang.GetString("{1:equip_tips_mixer_nick:not_clear}", ch_equip.mixer_nick);
		top_title.SetText(equiptitle + (string.IsNullOrEmpty(mixer_nick_str) ? "" : " ([ffffff]" + mixer_nick_str + "[-])"));
		top_title.SetEquipTitleByQuality(equip_base.quality);

		//时限
		string expire_str = "";

        if (EquipUtils.IsHasExpireZhBei(equip_base.equip_sort_id)
            || equip_base.equip_sort_id == 1011)
		{
			// A character equip with its own expiry is shown from that expiry. Otherwise the
			// template's useful_time is divided by 1440 with integer division, so 4320 gives 3 and
			// 2000 gives 1.
			if (ch_equip.id > 0 && ch_equip.use_expire > 0)
                expire_str = EquipUtils.GetEquipExpireStr(ch_equip);
			else if (equip_base.useful_time > 0)
				expire_str = "{1:zhibei:hintdays}" + equip_base.useful_time / 1440 + Lang.GetString("{1:global:day}");
		}
		else if (EquipUtils.IsPetTStarZhBei(equip_base))
		{
			// Label segments use style 601 and value segments use style 301. The pet branch
			// appends quality minus 10 to the captain string key.
			expire_str = HtmlUtils.SetColor(Lang.GetString("{1:EQUIPTIPS_PRO2}"), (TextStyleId)601);
			expire_str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIPTIPSCAPTAIN}" + (equip_base.quality - 10)), (TextStyleId)301);
			expire_str += " " + HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_TIPS_PRO}"), (TextStyleId)601);
			expire_str += HtmlUtils.SetColor(equip_ext.GetEquipJobAndPartName(equip_id), (TextStyleId)301);
		}
		else if (EquipUtils.IsDragonZhBei(equip_base))
		{
			expire_str = HtmlUtils.SetColor(Lang.GetString("{1:EQUIPTIPS_PRO2}"), (TextStyleId)601);
			expire_str += HtmlUtils.SetColor(Lang.GetString("{1:DRAGON_APTITUDE} :" + equip_base.aptitude), (TextStyleId)301);
			expire_str += " " + HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_TIPS_PRO}"), (TextStyleId)601);
			expire_str += HtmlUtils.SetColor(DragonUtils.GetDragonBuweiName(equip_base.equip_sort_id), (TextStyleId)301);
		}
		else
		{
			expire_str = HtmlUtils.SetColor(Lang.GetString("{1:EQUIPTIPS_PRO2}"), (TextStyleId)601);
            expire_str += HtmlUtils.SetColor(Lang.GetString("{1:DRAGON_APTITUDE} :" + equip_base.aptitude), (TextStyleId)301);
            expire_str += " " + HtmlUtils.SetColor(Lang.GetString("{1:DRAGON_RAGENAME}"), (TextStyleId)601);
            expire_str += HtmlUtils.SetColor(equip_ext.GetEquipJuewei(ch_equip.equip_id), (TextStyleId)301);
            expire_str += " " + HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_TIPS_PRO}"), (TextStyleId)601);
            expire_str += HtmlUtils.SetColor(equip_ext.GetEquipJobAndPartName(equip_id), (TextStyleId)301);
		}

		// The expiry text is written into ExpireStr, and that node is then set inactive.
		bottom.FindChild("ExpireStr").SetText(expire_str);
		bottom.FindChild("ExpireStr").SetActive(false);

		//装备图标
		GameObject go_equipbox = bottom.FindChild("EquipBox");

        // gcid is a value parameter, so this replacement of 0 by the player's own gcid affects
        // only the equip box setup below.
        if (gcid == 0)
        {
            gcid = PluginMM.role.model.role.gcid;
        }

        equip_ext.SetEquipBoxGcid(go_equipbox, gcid);

        if (Param is ChItemBar)
        {
            // Bar items show their strengthening level and slot; without strengthening data both
            // are 0.
            equip_ext.SetItemBarEquipBoxUI(go_equipbox, equip_id,
				item_strong != null ? item_strong.level : 0,
                item_strong != null ? item_strong.order_by : 0);
        }
        else
        {
			equip_ext.SetEquipBoxNoTips(go_equipbox, equip_id, 1, 0, 2, true);
        }

        equip_ext.SetEquipItemLockIcon(go_equipbox, ch_equip.is_bind == 1);

		//属性1
		GameObject go_attrib1 = FindChild("Info/OwnEquipInfo");

		go_attrib1.FindChild("CombatValueImage").SetActiveIfNeed(false);

		int combat_value = ch_equip.fight_capacity;

		// For trade items the combat value is recomputed: the template's base effects are copied
		// into a fresh EquipAttrEffect, each parsed enchantment entry is summed into it, and the
		// total is rated for the template's profession.
		if (Param is TradeMall || Param is CharacterTradePackage)
		{
			EquipAttrEffect effect = new EquipAttrEffect();

			ConvertUtils.SetProperty(effect, equip_base.base_effect_values);

			for (int i = 0; i < addi_effect_values.Count; ++i)
				EntityUtils.EntityObjSum<EquipAttrEffect>(ref effect, addi_effect_values[i]);

			combat_value = EntityUtils.CalcFightCapacity(equip_base.prof, effect);
		}

		string combat_value_str = Lang.GetString("{1:equip_tips_combat_value}", combat_value);

        // For sort ids that have expiry, a combat value of 0 is replaced by the expiry label.
        if (EquipUtils.IsHasExpireZhBei(equip_base.equip_sort_id) && combat_value == 0)
            combat_value_str = Lang.GetString("{1:equip_tips_expire}");

		go_attrib1.FindChild("CombatValueText").SetText(combat_value_str);

		//属性2
		GameObject go_attrib2 = go_attrib1.FindChild("EquipBasicAttrib");

		string language = BuilderConfig.lang_id;

		// The same language list appears in UpdateEquipOtherAttribUI, and that method depends on
		// it: for sort 1015 bar items with this flag set, the basic attributes are moved into the
		// other-attributes text.
		bool english = (language == "en" ||
						language == "fr" ||
						language == "es" ||
						language == "id" ||
						language == "se" ||
						language == "jp" ||
						language == "ko" ||
						language == "th" ||
						language == "tr" ||
						language == "ru");

		// Hidden here because UpdateEquipOtherAttribUI prints the same attribute list for this
		// case.
		if (equip_base.equip_sort_id == 1015 && english == true &&
		    Param is ChItemBar)
		{
			go_attrib2.SetActive(false);
		}
		else
		{
			// The jl_lev level is passed only for bar items with strengthening data; everything
			// else asks for level 0.
			List<string> effect_strs = PluginMM.equipControl.GetEquipBasicAttribString(equip_id,
				Param is ChItemBar == true && item_strong != null ? item_strong.jl_lev : 0);

			if (effect_strs.Count == 0)
			{
				go_attrib2.SetActive(false);
			}
			else
			{
				go_attrib2.SetActive(true);
				go_attrib2.FindChild<List>("List").UpdateItems<string>(effect_strs, SetAttribList, 0);
			}
		}
	}

	private void UpdateEquipStrongDataUI(ChItemStrong ch_item_strong,
		ulong gcid)
	{
		GameObject strong_data = FindChild("Info/OwnEquipInfo/EquipTStrongData", false, true);
		GameObject strong_info = strong_data.FindChild("EquipTStrongInfo", false, true);
		List go_list = strong_info.FindChild<List>("List", false, true);

		int order_by = ch_item_strong.order_by;

		List<string> attribs;

		// Branch order matters: 11, 15 and 16 are tested before the general order_by > 10 case,
		// which hides the info. Values of 0 or below match no branch and leave strong_info as it
		// was.
		if (order_by == 11 || order_by == 15 || order_by == 16)
		{
			attribs = PluginMM.equipControl.GetEquipStrongAttribString(_ch_equip_id,
				_equip_id, ch_item_strong);

			// Only this branch checks for a null attribute list; the others pass the result
			// straight to the list.
			if (attribs != null)
			{
				strong_info.SetActiveIfNeed(true);
				go_list.UpdateItems<string>(attribs, SetAttribList, 0);
			}
			else
			{
				strong_info.SetActive(false);
			}
		}
		else if (order_by >= 81 && order_by <= 96)
		{
			strong_info.SetActive(true);

			attribs = PluginMM.equipControl.GetEquipStrongAttribString(_ch_equip_id,
				_equip_id, ch_item_strong);
			go_list.UpdateItems<string>(attribs, SetAttribList, 0);
		}
		else if (ItemBarUtils.isPKBar(order_by))
		{
			strong_info.SetActive(true);

			attribs = PluginMM.equipControl.GetEquipStrongAttribString(_ch_equip_id,
				_equip_id, ch_item_strong);
			go_list.UpdateItems<string>(attribs, SetAttribList, 0);
		}
		else if (order_by > 10)
		{
			strong_info.SetActive(false);
		}
		else if (order_by >= 1)
		{
			strong_info.SetActive(true);

			attribs = PluginMM.equipControl.GetEquipStrongAttribString(_ch_equip_id,
				_equip_id, ch_item_strong);
			go_list.UpdateItems<string>(attribs, SetAttribList, 0);
		}

		//宝石镶嵌的层级，外层是格子，内层是宝石。注意了，是格子！
		UpdateJewelBoxUI(strong_data.FindChild("EquipMosaic", false, true),
			ch_item_strong, gcid);
	}

	/// <summary>
	/// Decides whether the jewel box is shown, then fills six slots. For the player's own role each
	/// slot-range group depends on its feature being opened. For other roles the box shows only
	/// when embed_jewel_ids is present.
	/// </summary>
	public static void UpdateJewelBoxUI(GameObject go_jewel_box,
		ChItemStrong ch_item_strong,
		ulong gcid)
	{
		int order_by = ch_item_strong.order_by;
		List<int> embed_jewel_bless_levs = ch_item_strong.jewel_bless_levs;
		bool is_self = ObjUtils.IsSelfRole(gcid);

		bool show = true;

		// The ranges are checked in order. TwostarModel.getStartype is tested before 81–96 and the
		// order_by > 68 hide rule. Values no branch matches, such as 1–10, keep show true.
		if (order_by > 10 && order_by < 19)
		{
			show = is_self
				? PluginMM.equip_jewel_ctrl.IsOpenOtherJewelEmbed()
				: ch_item_strong.embed_jewel_ids != null;
		}
		else if (order_by >= 19 && order_by <= 22)
		{
			show = is_self
				? PluginMM.equip_jewel_ctrl.IsOpenHorseJewelEmbed()
				: ch_item_strong.embed_jewel_ids != null;
		}
		else if (order_by >= 51 && order_by <= 68)
		{
			show = is_self
				? PluginMM.equip_jewel_ctrl.IsOpenPetBWJewelEmbed()
				: ch_item_strong.embed_jewel_ids != null;
		}
		else if (order_by >= 31 && order_by <= 33)
		{
			show = is_self
				? PluginMM.equip_jewel_ctrl.IsOpenPKJewelEmbed()
				: ch_item_strong.embed_jewel_ids != null;
		}
		else if (TwostarModel.getStartype(order_by) > 0)
		{
			show = is_self
				? PluginMM.equip_jewel_ctrl.IsOpenTwostarBWJewelEmbed()
				: ch_item_strong.embed_jewel_ids != null;
		}
		else if (order_by >= 81 && order_by <= 96)
		{
			show = is_self
				? PluginMM.equip_jewel_ctrl.IsOpenDragonEquipJewelEmbed()
				: ch_item_strong.embed_jewel_ids != null;
		}
		else if (order_by > 68)
		{
			show = false;
		}

		if (!show)
		{
			go_jewel_box.SetActive(false);
			return;
		}

		go_jewel_box.SetActive(true);

		List<int> holes = ch_item_strong.hole_poss;
		bool is_have_bless_lev = false;

		// If any embedded jewel has a positive bless level, every row is padded with a trailing
		// space so the rows stay aligned with the blessed ones.
		if (embed_jewel_bless_levs != null && embed_jewel_bless_levs.Count > 0)
		{
			foreach (int bless_lev in embed_jewel_bless_levs)
			{
				if (bless_lev > 0)
				{
					is_have_bless_lev = true;
					break;
				}
			}
		}

		go_jewel_box.FindChild("EquipTStrongInfo", false, true).SetActiveIfNeed(true);

		// Slots are numbered 1 to 6. hole_poss stores these 1-based positions, while the jewel and
		// bless lists are indexed from 0. For example, with holes [1,3] and ids [501,0,0], slot 1
		// shows jewel 501 and slot 3 shows as empty. Slot 2 shows as not opened, and slots 4–6 are
		// hidden unless the hidden hole is opened.
		for (int i = 1; i <= 6; i++)
		{
			GameObject jewel_item = go_jewel_box.FindChild(string.Format("Jewel{0}", i), false, true);
			jewel_item.SetActiveIfNeed(true);

			if (holes != null && holes.IndexOf(i) != -1)
			{
				int jewel_bless_lev = 0;

				// Lists shorter than the slot number give 0, which means no bless level and no
				// jewel.
				if (embed_jewel_bless_levs != null && i - 1 < embed_jewel_bless_levs.Count)
					jewel_bless_lev = embed_jewel_bless_levs[i - 1];

				int jewel_id = 0;

				if (ch_item_strong.embed_jewel_ids != null && i - 1 < ch_item_strong.embed_jewel_ids.Count)
					jewel_id = ch_item_strong.embed_jewel_ids[i - 1];

				SetJewelItem(jewel_item, jewel_id, jewel_bless_lev, order_by, is_have_bless_lev);
			}
			else if (i <= 3 || PluginMM.equip_jewel_ctrl.IsOpenedJewelHideHole(ch_item_strong, i))
			{
				SetJewelItem(jewel_item, -1, 0, order_by, is_have_bless_lev);
			}
			else
			{
				jewel_item.SetActive(false);
			}
		}
	}

	public static void SetJewelItem(GameObject item, int jewel_id, int jewel_bless_lev,
        int order_by, bool is_has_bless_lev)
	{
		// jewel_id is -1 for a slot without a hole, 0 for an empty hole and a template id for an
		// embedded jewel. Each case resets NoneBg and LevelBg so the reused row shows no leftover
		// state.
		GameObject EquipMosaic = item.FindChild("Equip", false, true);

		equip_ext.SetEquipIconAndActive(EquipMosaic.FindChild("EquipBox", false, true), jewel_id);

		GameObject jewelBless = EquipMosaic.FindChild("BlessLev", false, true);
		jewelBless.SetActive(jewel_bless_lev > 0);
		jewelBless.FindChild("Text", false, true).SetText(jewel_bless_lev.ToString());

		if (jewel_id < 0)
		{
			item.FindChild("Info", false, true).SetTextAndActive("{1:EQUIP_JEWEL_NONE}");
			EquipMosaic.FindChild("NoneBg", false, true).SetActive(true);
			mygui_ext.SetActive(EquipMosaic, "LevelBg", false, true);
			return;
		}

		if (jewel_id == 0)
		{
			item.FindChild("Info", false, true).SetTextAndActive(Lang.GetString("{1:colorstone_empty}") + " ");
			EquipMosaic.FindChild("NoneBg", false, true).SetActive(false);
			mygui_ext.SetActive(EquipMosaic, "LevelBg", false, true);
			return;
		}

		EquipMosaic.FindChild("NoneBg", false, true).SetActive(false);

		EquipBase jewel_base = DB.EquipBaseMap[jewel_id];

		if (jewel_base.jewel_level > 0)
		{
			mygui_ext.SetActive(EquipMosaic, "LevelBg", true, true);
			EquipMosaic.FindChild("Level", false, true).SetTextAndActive(jewel_base.jewel_level.ToString());
		}
		else
		{
			mygui_ext.SetActive(EquipMosaic, "LevelBg", false, true);
		}

		Hashtable effect_dict = new Hashtable();
		string str_ta = "";

		// GetJewelEffectTypeBySort returns the main effect key and can write a second key into
		// str_ta. When it does, that key is paired with jewel_value2.
		effect_dict.Add(EquipUtils.GetJewelEffectTypeBySort(jewel_base.equip_sort_id, ref str_ta),
			jewel_base.jewel_value);

		if (!string.IsNullOrEmpty(str_ta))
		{
			effect_dict.Add(str_ta, jewel_base.jewel_value2);
		}

		List<string> values = EquipUtils.FormatEffectStr<Hashtable>(effect_dict, "价值", false, false, true);
		string text = "";

		if (values.Count == 0)
		{
			text = Lang.GetString("{1:EQUIP_JEWEL_NO_EFFECT}") + " ";
		}
		else
		{
			// Only the first formatted line is used. Lines longer than 9 characters that do not
			// start with '+' have the marker string passed to FormatEffectStr replaced with
			// another label.
			string value = values[0].Trim();

			if (value.Length > 9 && value[0] != '+')
			{
				text = value.Replace("价值", "祝福值");
			}
			else
			{
				text = value + " ";
			}

			if (jewel_bless_lev > 0)
			{
				bool flag_ta3 = false;
				double effect_value = EquipUtils.CalcJewelBlessEffectValue(jewel_bless_lev, jewel_base.jewel_level, out flag_ta3);

				// Keeps the trailing space at the very end. "Atk +10 " plus a bless effect of
				// 0.0375 becomes "Atk +10 " + label + "(3.75%) ", with style 201 when flag_ta3 is
				// set and 301 otherwise.
				bool has_tail_space = text.TrimEnd().Length != text.Length;

				string[] wenzi = new string[5];

				wenzi[0] = text;
				wenzi[1] = has_tail_space ? "" : " ";
				// The bless effect label key is chosen by indexing
				// ChItemDefs.order_by2jewel_bless_effect_type with the slot's order_by.
				wenzi[2] = Lang.GetString("{1:jewel_bless_effect_}" + ChItemDefs.order_by2jewel_bless_effect_type[order_by]);
				wenzi[3] = HtmlUtils.SetColor(string.Format("({0:0.00}%)", effect_value * 100), flag_ta3 ? (TextStyleId)201 : (TextStyleId)301);
				wenzi[4] = has_tail_space ? " " : "";

				text = string.Concat(wenzi);
			}
			else if (is_has_bless_lev)
			{
				// A jewel without blessing gets a trailing space when another jewel in the box is
				// blessed.
				text += " ";
			}
		}

		item.FindChild("Info", false, true).SetTextAndActive(text);
    }

	private void UpdateEquipOtherAttribUI(ChEquip ch_equip, EquipBase equip_base,
		ulong gcid, bool is_real_itembar_equip,
		ChItemStrong item_strong)
	{
		string str = "";

		bool is_self = ObjUtils.IsSelfRole(gcid);

		string language = BuilderConfig.lang_id;

		bool english = (language == "en" ||
						language == "fr" ||
						language == "es" ||
						language == "id" ||
						language == "se" ||
						language == "jp" ||
						language == "ko" ||
						language == "th" ||
						language == "tr" ||
						language == "ru");

		// With the language flag set, the colon is followed by a normal space and there is no
		// indent. Otherwise the colon stands alone and each value is indented with an ideographic
		// space (U+3000).
		string colon = english ? Lang.GetString("{2:colon}") + " " : Lang.GetString("{2:colon}");
		string indent = english ? "" : "\u3000";

		// Only one branch runs, chosen by sort id and Param type. Each branch appends to str, and
		// str is written into the info node at the end, even when empty.
		if (equip_base.equip_sort_id == 1014 && Param is ChItemBar)
		{
			Effects ring_effect = PluginMM.mojie.GetRingAddEffect(gcid);

			if (ring_effect != null)
			{
				str = string.Concat(new object[] {
					str,
					HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_MOJIE}") + Lang.GetString("{2:colon}"), (TextStyleId)601),
					"\u3000",
					Lang.GetString("{1:EQUIP_KILL_FORCE}"),
					": ",
					ring_effect.kill_force,
					" " });

				// kill_force is printed on its own first, then set to 0 on the returned Effects
				// object before the rest of that object is formatted.
				ring_effect.kill_force = 0;

				List<string> values = EquipUtils.FormatEffectStr<Effects>(ring_effect, "价值", false, false, true);

				if (values.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_KEJIA}") + Lang.GetString("{2:colon}"), (TextStyleId)601);

				foreach (string value in values)
					str = str + "\u3000" + value + " ";

				values = EquipUtils.FormatEffectStr<Hashtable>(PluginMM.mojie.GetUpLevelAttrib(gcid), "价值", false, false, true);

				if (values.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_UPLEVEL_ATTRIB}") + Lang.GetString("{2:colon}"), (TextStyleId)601);

				foreach (string value in values)
					str = str + "\u3000" + value + " ";
			}
		}
		else if (equip_base.equip_sort_id == 1015 && Param is ChItemBar)
		{
			PackShenbing.shenbing_info shenbing = PluginMM.other_role.model.getShengBingInfo(gcid);

			// Shows the basic attributes that UpdateEquipBaseInfoUI hid for this language flag.
			if (english)
			{
				List<string> basic_attribs = PluginMM.equipControl.GetEquipBasicAttribString(equip_base.id,
					Param is ChItemBar && item_strong != null ? item_strong.jl_lev : 0);

				if (basic_attribs.Count > 0)
				{
					str = string.Concat(new string[] {
						str,
						HtmlUtils.SetColor(Lang.GetString("{1:global:attribute:equip_base}"), (TextStyleId)601),
						Lang.GetString("{2:colon}"),
						" ",
						string.Join(" ", basic_attribs.ToArray()),
						" " });
				}
			}

			List<PackShenbing.shenbing_info> shenbing_infos;
			PluginMM.other_role.model.shenbing_info.TryGetValue(gcid, out shenbing_infos);

			Hashtable shenbing_attrib;

			// The player's own totals come from the shenbing plugin. Another role uses only the
			// first entry of its cached list, and with no entry the block is skipped.
			if (is_self)
			{
				shenbing_attrib = PluginMM.shenbing.GetTotalAttrib_Self();
			}
			else if (shenbing_infos != null && shenbing_infos.Count > 0)
			{
				shenbing_attrib = PluginMM.shenbing.GetTotalAttrib(equip_base.prof, shenbing_infos[0], null);
			}
			else
			{
				shenbing_attrib = null;
			}

			if (shenbing_attrib != null)
			{
				List<string> values = EquipUtils.FormatEffectStr<Hashtable>(shenbing_attrib, "价值", false, false, true);

				if (values.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_KEJIA}") + colon, (TextStyleId)601);

				foreach (string value in values)
					str = str + indent + value + " ";
			}

			string xilian_title = HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_SELECTED_ATTRIB}") + colon, (TextStyleId)601);
			string xilian_str = "";

			// The player's own refine effects are fetched with a null list; other roles supply
			// theirs from the other_role model, and with no data the block is skipped.
			List<PackShenbing.xilian_info> xilian_infos = is_self ? null : PluginMM.other_role.model.GetShenbingXilian(gcid);
			List<PackShenbing.xilian_effects> xilian_effects;

			if (is_self || xilian_infos != null)
				xilian_effects = PluginMM.shenbing.model.GetXiLianEffectAll(0, xilian_infos);
			else
				xilian_effects = null;

			if (xilian_effects != null)
			{
				foreach (PackShenbing.xilian_effects effect in xilian_effects)
					xilian_str = string.Concat(xilian_str, indent, ShenBingModel.GetEffectStr(effect, "价值"), " ");
			}

			if (xilian_str != "")
				str = str + xilian_title + xilian_str;

			Character peer = is_self ? PluginMM.role.model.role : PluginMM.other_role.model.GetCharacter(gcid, false);

			int skill_level = PluginMM.other_role.model.GetShenbingSkillLevel(gcid);

			if (skill_level > 0)
			{
				// The skill template is chosen by level and the owner's profession, so peer must
				// resolve for the viewed gcid.
				ShenbingSkillBase skill_base = FightUtils.GetShenbingSkillBase(skill_level, peer.prof);

				if (skill_base != null)
				{
					str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_SHENBING}") + colon, (TextStyleId)601);
					str = string.Concat(new object[] { str, indent, skill_base.title, " Lv.", skill_level, " " });
					str = str + indent + skill_base.intro + " ";
				}
			}

			if (shenbing != null && shenbing.tunshi == true)
				str += Lang.GetString("{1:EQUIP_SHENBING_TUNSHI}");
		}
		else if (equip_base.equip_sort_id == 1011 && Param is ChItemBar)
		{
			// The lover-ring bonus is looked up only when the other_role model reports the role as
			// married.
			Effects ring_effect = PluginMM.other_role.model.IsMarray(gcid)
				? PluginMM.other_role.model.GetLoverRingEffect(gcid)
				: null;

			if (ring_effect != null)
			{
				List<string> values = EquipUtils.FormatEffectStr<Effects>(ring_effect, "价值", false, false, true);

				if (values.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:ADD_ATTRIB}") + Lang.GetString("{2:colon}"), (TextStyleId)601);

				foreach (string value in values)
					str = str + "\u3000" + value + " ";
			}

			// The ring level label is written only for a real character equip (id above 0);
			// otherwise it keeps its previous text.
			if (ch_equip != null && ch_equip.id > 0)
			{
				int ring_level = Param is ChItemBar ? PluginMM.other_role.model.GetLoverRingLevel(gcid) : 0;

				FindChild("OtherAttribInfo/RingLevel", false, true).SetText(ring_level > 0 ? ring_level.ToString() : "");
			}
		}
		else if (EquipUtils.IsPKZhBei(equip_base) && ch_equip != null)
		{
			// The first entry of PkEquipTupoEffectList gives the default level. Bar strengthening
			// data overrides it, and the description comes from the entry that matches both effect
			// type and level.
			int tupo_level = DB.PkEquipTupoEffectList[0].level;

			if (item_strong != null)
				tupo_level = item_strong.tupo_level;

			PkEquipTupoEffect tupo_effect = DB.PkEquipTupoEffectList.Find(
				x => x.effect_type == ch_equip.pk_effect_type && x.level == tupo_level);

			if (tupo_effect != null)
				str = Lang.GetString("{1:EQUIP_UPLEVEL_EFFECT}：", tupo_effect.desc);
		}
		else if (EquipUtils.IsPetTStarZhBei(equip_base))
		{
			if (equip_base.tstar_addi_effect_values != null)
			{
				bool is_active = false;

				// The bonus counts as active only when the pet in this bar slot has the sort id
				// the equip requires. Active values use style 301 and inactive ones 601.
				if (Param is ChItemBar)
				{
					ChPet ch_pet = PluginMM.pet.GetChPetByItemBarOrderBy((Param as ChItemBar).order_by, gcid);

					if (ch_pet != null)
					{
						PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];

						if (pet_base.sort_id == equip_base.tstar_pet_sort_id)
							is_active = true;
					}
				}

				List<string> values = EquipUtils.FormatEffectStr<Hashtable>(
					equip_base.tstar_addi_effect_values, "价值", false, false, true);

				if (values.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_KEJIA}") + Lang.GetString("{2:colon}"), (TextStyleId)601);

				foreach (string value in values)
				{
					str = string.Concat(str, "\u3000",
						HtmlUtils.SetColor(value, is_active ? (TextStyleId)301 : (TextStyleId)601), " ");
				}

				str = str.TrimEnd();
			}
		}
		else if (equip_base.equip_sort_id == 1018 && Param is ChItemBar)
		{
			List<int> qualities = PluginMM.yue_qi.GetQualityList(gcid, equip_base.id);
			GameObject go_quality = FindChild("OtherAttribInfo/QualityInfo", false, true);

			if (qualities != null && qualities.Count > 0)
			{
				go_quality.SetActiveIfNeed(true);
				go_quality.FindChild<List>("QualityList", false, true).UpdateItems<int>(qualities,
					(go_item, quality) => go_item.SetSprite("equip_quality_" + (quality + 1) / 2), 0);
			}

			Hashtable up_level_attrib = PluginMM.yue_qi.GetUpLevelAttrib(gcid, equip_base.id);

			if (up_level_attrib != null)
			{
				List<string> values = EquipUtils.FormatEffectStrEx<Hashtable>(up_level_attrib, "价值", false, true);

				if (values.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:ADD_ATTRIB}") + colon, (TextStyleId)601);

				foreach (string value in values)
					str = str + indent + value + " ";
			}

			List<string> xilian_attribs = PluginMM.yue_qi.GetXiLianAttrib(gcid, equip_base.id);

			if (xilian_attribs != null)
			{
				if (xilian_attribs.Count > 0)
					str += HtmlUtils.SetColor(Lang.GetString("{1:EQUIP_XILIAN_ATTRIB}") + colon, (TextStyleId)601);

				foreach (string value in xilian_attribs)
					str = str + indent + value + " ";
			}
		}

		FindChild("OtherAttribInfo/BasicBg/Info", false, true).SetTextAndActive(str);
	}

	private void UpdateAddiEffectUI(ChEquip ch_equip, List<EquipAttrEffect> addi_effect_values)
	{
		GameObject BG_AddiEffect = FindChild("Info/OwnEquipInfo/FumoInfo", false, true);
		List go_list = BG_AddiEffect.FindChild<List>("List", false, true);

		int equip_sort_id = DB.EquipBaseMap[ch_equip.equip_id].equip_sort_id;

		// Sort ids above 1010 have no enchantment section, so it is hidden and nothing is
		// formatted.
		if (equip_sort_id > 1010)
		{
			BG_AddiEffect.SetActive(false);
			return;
		}

		BG_AddiEffect.SetActive(true);

		List<KeyValuePair<int, string>> strs;

		// Trade items format the enchantments parsed from JSON against the template; owned items
		// format straight from the character equip.
		if (Param is TradeMall || Param is CharacterTradePackage)
		{
			strs = PluginMM.equipControl.GetEquipAddiAttribString(ch_equip.equip_id, addi_effect_values);
		}
		else
		{
			strs = PluginMM.equipControl.GetEquipAddiAttribString(ch_equip);
		}

		if (strs.Count == 0)
		{
			// The "no enchantment" line uses key -1, so SetAttribList2 leaves it uncolored.
			KeyValuePair<int, string> pair = new KeyValuePair<int, string>(
				-1, Lang.GetString("{1:equip_tips_no_addi}"));

			strs.Add(pair);
		}

		go_list.UpdateItems(strs, SetAttribList2, 0);
	}

	private void UpdateSuitInfoUI(GameObject go_parent, ulong gcid = 0)
	{
		EquipBase equip_base = DB.EquipBaseMap[_equip_id];

		int total_count = 0;
		int own_count = 0;
		int order_by = 0;

        if (Param is ChItemBar)
        {
            ChItemBar item = Param as ChItemBar;
            order_by = item.order_by;
        }

		EquipSuitBase suit_base = EquipUtils.GetEquipSuitInfo(
			equip_base.suit_id, ref total_count, ref own_count, gcid, order_by);

		// Items not equipped in a bar show an owned count of 0, so no tier is highlighted.
		if (!(Param is ChItemBar))
		{
			own_count = 0;
		}

		Text title = go_parent.FindChild<Text>("SuitPre", false, true);

		title.SetTextAndActive(
			HtmlUtils.SetColor(
				Lang.GetString("{1:EQUIP_SUIT}："), (TextStyleId)601) +
			suit_base.title +
			string.Format("({0}/{1})", own_count, total_count));

		equip_ext.SetEquipTitleByQuality(title, equip_base.quality);

		string str = "";

		// The number of bonus tiers read: 9 by default, 1 for pet equips, 3 for dragon equips and
		// 2 for PK equips.
		int suit_count = 9;

		if (EquipUtils.IsPetTStarZhBei(equip_base))
		{
			suit_count = 1;
		}
		else if (EquipUtils.IsDragonZhBei(equip_base))
		{
			suit_count = 3;
		}
		else if (EquipUtils.IsPKZhBei(equip_base))
		{
			suit_count = 2;
		}

		for (int i = 1; i <= suit_count; i++)
		{
			// Tier i is read by reflection from field effect_values{i}. A missing field or a null
			// value skips the tier.
			FieldInfo fieldInfo = suit_base.GetType().GetField(string.Format("effect_values{0}", i));

			if (fieldInfo == null)
				continue;

			object value = fieldInfo.GetValue(suit_base);

			if (value == null)
				continue;

			List<string> effect_strs = EquipUtils.FormatEffectStr<Hashtable>(
				value as Hashtable, "价值", false, false, true);

			string effect_str = "";
			string lang_id = BuilderConfig.lang_id;

			if (lang_id == "pt" || lang_id == "es" || lang_id == "it")
			{
				// Tier i is labeled i + 1 pieces, so effect_values1 reads "2 pcs". A leading space
				// is added while the count has one digit, that is for i below 9.
				effect_str = string.Concat(new object[] {
					i >= 9 ? "" : " ",
					i + 1,
					" pcs: ",
					string.Join(", ", effect_strs.ToArray()) });
			}
			else if (lang_id == "cn" || lang_id == "tw")
			{
				effect_str = string.Concat(new object[] {
					" ",
					i + 1,
					"件：",
					string.Join("\u3000", effect_strs.ToArray()).Replace("价值", "\u3000") });
			}
			else
			{
				effect_str = string.Concat(new object[] {
					i >= 9 ? "" : " ",
					i + 1,
					" pcs: ",
					string.Join("; ", effect_strs.ToArray()) });
			}

			// A tier is highlighted in green when own_count > i, that is when at least i + 1
			// pieces are owned. With 3 owned, tiers 1 and 2 are green and tier 3 (4 pcs) is plain.
			if (own_count <= i)
			{
				str = str + effect_str + " ";
			}
			else
			{
				str = str + "[00ff00]" + effect_str + "[-]";
			}
		}

		go_parent.FindChild("Desc", false, true).SetText(str);
	}

	private void SetSuitItemData(GameObject go_suit_item,
		KeyValuePair<bool, string> item_data)
	{
		go_suit_item.SetTextAndActive(item_data.Value);
		// Key true uses style 701 and false uses style 601.
		go_suit_item.GetComponent<Text>().color = TextStyleUtils.GetColor(item_data.Key == true
			? (TextStyleId)701 : (TextStyleId)601);
	}

	private void SetAttribList(GameObject item, string effect_str)
	{
		item.SetTextAndActive(effect_str);
	}

	private void SetAttribList2(GameObject item, KeyValuePair<int, string> effect_str)
	{
		item.SetTextAndActive(effect_str.Value);

		// The key holds a quality. Only positive keys recolor the row, so the -1 placeholder keeps
		// the default color.
		if (effect_str.Key > 0)
			item.SetEquipTitleByQuality(effect_str.Key);
	}
}
