/*
 * Drives a panel for upgrading the avatar equipped in equip-bar slot 11, order 0. It shows the
 * current and next level effects, the success probability and the chosen material, and lets the
 * player buy probability items or send the upgrade. OnShow creates a preview room and subscribes
 * to material-selection, bar-update and upgrade-result events, and OnHide unsubscribes and
 * destroys the room. Those callbacks all lead to UpdateUI, which refreshes the panel and sets
 * m_rongheflag. OnClick later reads that flag, so it only holds after a refresh has run for the
 * current selection. The success probability is the stored value when positive, otherwise the next
 * level's base value, and 100 or more counts as certain.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

class AvatarUpgradeLogic : UILogic
{
	EquipStrongControl _equip_strong_ctrl;
	EquipBarControl _equip_bar_ctrl;
	/// <summary>
	/// Preview room for the role model; it exists only between OnShow and OnHide, and
	/// UpdateRoleAvatarUI uses it.
	/// </summary>
	GuiAppearRoom _room;
	/// <summary>
	/// Material the player picked in the selection panel; null means none. It is cleared on show,
	/// on hide and after each upgrade result.
	/// </summary>
	ChEquip _cur_sel_cl_ch_equip;
	/// <summary>
	/// True when the selected material is not permanent, which puts the panel in the mode that
	/// ignores probability. UpdateStrongCondUI resets and sets it.
	/// </summary>
	bool m_rongheflag;
	
	protected override void OnInit ()
	{
	}
	
	protected override void OnShow ()
	{
		GameObject clickMask = base.FindChild("Panel/BaseInfo/ClickMask", false, true);
		_room = CustomRoom.CreateRoom<GuiAppearRoom>("RoomPVPRole");
		_room.ViewType = AppearViewType.All;
		_room.SetImage(base.FindChild<RawImage>("Panel/Image_room", false, true));
		_room.SetTouchArea (clickMask);
		// These three subscriptions are undone one for one in OnHide, so a shown panel is never
		// subscribed twice.
		_equip_strong_ctrl.avatar_upgrade_clsel_panel.OnSelCailiao += OnSelCailiao;
		_equip_bar_ctrl.model.OnEquipBarItemUpdate += OnEquipBarItemUpdate;
		_equip_strong_ctrl.model.RecvAvatarUpgradeEvent += RecvAvatarUpgradeEvent;
		_cur_sel_cl_ch_equip = null;
		// The room must exist before this call, because UpdateUI may pass it role appearance data.
		UpdateUI ();
	}
	
	protected override void OnHide ()
	{
		_equip_strong_ctrl.avatar_upgrade_clsel_panel.OnSelCailiao -= OnSelCailiao;
		_equip_bar_ctrl.model.OnEquipBarItemUpdate -= OnEquipBarItemUpdate;
		_equip_strong_ctrl.model.RecvAvatarUpgradeEvent -= RecvAvatarUpgradeEvent;
		_cur_sel_cl_ch_equip = null;
		// The room is created anew on every show, so it is destroyed here rather than kept.
		if (_room != null) {
			_room.Destroy ();
			_room = null;
		}
	}
	
	protected override void OnClick (string id)
	{
		switch (id) {
		case "AvatarInfoRightPanel/BtnAddProba":
			DoAddProba ();
			break;
		case "AvatarInfoRightPanel/CailiaoBox/Background/selbg/chars/Chars_Full_C_Up_C_Left/icon":
			_equip_strong_ctrl.ShowAvatarUpgradeSelPanel ();
			break;
		case "AvatarInfoRightPanel/Cailiao":
			_equip_strong_ctrl.ShowAvatarUpgradeSelPanel ();
			break;
		case "AvatarInfoRightPanel/BtnUpgrade":
			// Without a material nothing is sent; the refresh keeps the material button showing
			// instead of the upgrade button.
			if (_cur_sel_cl_ch_equip == null) {
				UpdateUI ();
				return;
			}
			ChItemStrong item_strong = PluginMM.equipBarControl.model.GetItemStrong(11, 0);
			AvatarUpgradeBase next_avatar_upgrade_base = _equip_strong_ctrl.GetAvatarUpgradeBase (item_strong.level + 1);
			// Same probability rule as UpdateStrongCondUI. For example, stored 0 with a next-level
			// base of 35 gives 35.
			int base_succ_proba = (item_strong.proba > 0) ? item_strong.proba : next_avatar_upgrade_base.base_succ_proba;
			bool is_can_upgrade;
			// In the non-permanent material mode the upgrade is sent without checking probability
			// and without asking.
			if (m_rongheflag) {
				is_can_upgrade = true;
			} else {
				is_can_upgrade = base_succ_proba >= 100;
			}
			if (is_can_upgrade) {
				_equip_strong_ctrl.model.SendAvatarUpgrade (_cur_sel_cl_ch_equip.id, _cur_sel_cl_ch_equip.equip_id, m_rongheflag);
				return;
			}
			// Below 100 the player must confirm before the upgrade can fail. Only this branch
			// reaches the dialog, where m_rongheflag is false, so the request sends false.
			CommonMessagePanel.ShowYesNo ("", Lang.GetString ("T_Avatar_GraduationSystemTwo_3"), delegate() {
				_equip_strong_ctrl.model.SendAvatarUpgrade (_cur_sel_cl_ch_equip.id, _cur_sel_cl_ch_equip.equip_id, false);
			}, null, "AvatarUpgradeConfirm", 0);
			break;
		}
	}
	
	public void OnEquipBarItemUpdate(ChItemBar item_data) {
		UpdateUI ();
	}
	
	public void OnGetEquipBarInfo() {
		UpdateUI ();
	}
	
	public void OnGetEquipBarStrongInfo() {
		// UpdateUI also returns early while hidden; these handlers just skip the call.
		if (Visible) {
			UpdateUI ();
		}
	}
	
	public void OnEquipBarItemStrongUpdate(ChItemStrong item_strong) {
		if (Visible) {
			UpdateUI ();
		}
	}
	
	public void OnGetChEquips() {
		UpdateUI ();
	}
	
	void RecvAvatarUpgradeEvent() {
		_cur_sel_cl_ch_equip = null;
		if (Visible) {
			// Passing true skips rebuilding the role appearance and only refreshes the level and
			// material parts.
			UpdateUI (true);
		}
	}
	
	public void OnSelCailiao(entity.ChEquip ch_equip) {
		// While hidden, a selection is dropped rather than stored.
		if (!Visible) {
			return;
		}
		_cur_sel_cl_ch_equip = ch_equip;
		UpdateUI ();
	}
	
	void UpdateUI(bool is_no_up_role = false) {
		if (!base.Visible) {
			return;
		}
		ChItemBar item_bar = PluginMM.equipBarControl.model.GetItemBar(11, 0);
		// An empty bar or an item id of 0 means nothing is equipped, so the whole panel hides
		// itself.
		bool has_avatar = item_bar != null && item_bar.ch_equip_id != 0;
		if (!has_avatar) {
			base.gameObject.SetActive(false);
			return;
		}
		ChEquip cl_ch_equip = PluginMM.equipControl.model.GetEquipInfo(item_bar.ch_equip_id, item_bar.equip_id, 0);
		// An equipped avatar with a positive use_expire cannot be upgraded here. All children are
		// hidden except the EquipBar label.
		if (cl_ch_equip.use_expire > 0) {
			mygui_ext.SetChildsActive(base.gameObject, false);
			FindChild("AvatarUpgradeInfo/InfoPanel/DataPanel/Circle/Slot/GlaxayBox/EquipBar", false, true).SetActive (true);
			return;
		}
		// This undoes the hiding above when a permanent avatar is equipped again.
		mygui_ext.SetChildsActive(base.gameObject, true);
		FindChild("AvatarUpgradeInfo/InfoPanel/DataPanel/Circle/Slot/GlaxayBox/EquipBar", false, true).SetActive (false);
		EquipBase cl_equip_base = DB.EquipBaseMap [cl_ch_equip.equip_id];
		mygui_ext.SetText(FindChild("AvatarUpgradeInfo/InfoPanel/DataPanel/Circle/Slot/GlaxayBox/EquipBar/TextName", false, true), cl_equip_base.title);
		if (!is_no_up_role) {
			UpdateRoleAvatarUI ();
		}
		UpdateAvatarUpgradeUI (item_bar, cl_ch_equip, cl_equip_base);
	}
	
	/// <summary>
	/// Builds the role's appearance from the main role's gender and profession plus the equipped
	/// parts looked up by gcid. It then resets rotation and camera so the preview always opens from
	/// the same view.
	/// </summary>
	void UpdateRoleAvatarUI() {
		entity.Character role = PluginMM.role.model.role;
		ulong gcid = role.gcid;
		RoleAppearData role_appear_data = new RoleAppearData ();
		role_appear_data.gender = (byte)role.gender;
		role_appear_data.prof = (byte)role.prof;
		role_appear_data.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(gcid);
		role_appear_data.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
		role_appear_data.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(gcid);
		role_appear_data.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(gcid);
		role_appear_data.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(gcid);
		role_appear_data.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(gcid);
		role_appear_data.hair_color = PluginMM.other_role.model.GetHairColor(gcid);
		role_appear_data.hairstyle = PluginMM.other_role.model.GetHairStyle(gcid);
		role_appear_data.cloth_color = PluginMM.other_role.model.GetClothColor(gcid);
		_room.RotateY = 0;
		_room.SetCameraAdjust (0f, -1.4f, 1.51f);
		_room.SetAppearData (role_appear_data);
	}
	
	/// <summary>
	/// Writes the current level and its effects. If a next level exists it also writes that level's
	/// effects and continues to the upgrade conditions; otherwise it switches to the max-level
	/// view.
	/// </summary>
	void UpdateAvatarUpgradeUI(ChItemBar item, ChEquip ch_equip, EquipBase equip_base) {
		GameObject go_right = FindChild ("AvatarInfoRightPanel", false, true);
		GameObject info_panel = mygui_ext.FindChild (go_right, "InfoPanel", false, true);
		ChItemStrong item_strong = _equip_bar_ctrl.model.GetItemStrong(item.order_by, 0);
		int level = item_strong.level;
		
		string info = Lang.GetString ("T_GraduationSystemTwo_AddLv_4") + "：" + level;
		AvatarUpgradeBase avatar_upgrade_base = _equip_strong_ctrl.GetAvatarUpgradeBase (level);
		// A level with no entry shows only the level number, with no effect lines.
		if (avatar_upgrade_base != null) {
			info = info + "\n" + string.Join ("\n", EquipUtils.FormatEffectStr<Hashtable> (avatar_upgrade_base.effect_values, "+", false, false, true).ToArray ());
		}
		mygui_ext.SetText (mygui_ext.FindChild (info_panel, "DataPanel/Circle/Info/baseInfo/InfoBase/Text", false, true), info.Replace ("：", "："));
		
		int next_lv = level + 1;
		AvatarUpgradeBase next_avatar_upgrade_base = _equip_strong_ctrl.GetAvatarUpgradeBase (next_lv);
		GameObject next_attr_info = mygui_ext.FindChild (info_panel, "NextAttrInfo/Text", false, true);
		GameObject evo_info_panel = mygui_ext.FindChild (info_panel, "EvoInfo", false, true);
		GameObject max_avatar_info_panel = mygui_ext.FindChild (go_right, "MaxAvatarInfo", false, true);
		
		// No entry for level+1 means the maximum is reached. The bottom panel with material,
		// probability and buttons is hidden, and the conditions step never runs.
		if (next_avatar_upgrade_base == null) {
			evo_info_panel.SetActive (false);
			next_attr_info.SetActive (false);
			max_avatar_info_panel.SetActive (true);
			mygui_ext.FindChild (go_right, "BottomPanel", false, true).SetActive (false);
			return;
		}
		
		mygui_ext.SetActiveIfNeed (evo_info_panel, true);
		mygui_ext.SetActiveIfNeed (next_attr_info, true);
		mygui_ext.SetActiveIfNeed (max_avatar_info_panel, false);
		
		string info2 = Lang.GetString ("T_GraduationSystemTwo_AddLv_4") + "：" + next_lv;
		info2 = info2 + "\n" + string.Join ("\n", EquipUtils.FormatEffectStr<Hashtable> (next_avatar_upgrade_base.effect_values, "+", false, false, true).ToArray ());
		mygui_ext.SetText (next_attr_info, info2.Replace ("：", "："));
		
		UpdateStrongCondUI (go_right, item_strong, equip_base, next_avatar_upgrade_base);
	}
	
	/// <summary>
	/// Fills the bottom panel from the selected material. It decides the can't-use tip and the mode
	/// flag, then sets the probability text and button states from that flag.
	/// </summary>
	void UpdateStrongCondUI(GameObject go_right, ChItemStrong item_strong, EquipBase equip_base, AvatarUpgradeBase next_avatar_upgrade_base) {
		GameObject goBottom = mygui_ext.FindChild(go_right, "BottomPanel", false, true);
		mygui_ext.SetActiveIfNeed(goBottom, true);
		
		int base_succ_proba;
		if (item_strong.proba > 0) {
			base_succ_proba = item_strong.proba;
		} else {
			base_succ_proba = next_avatar_upgrade_base.base_succ_proba;
		}
		
		GameObject item_box = mygui_ext.FindChild(goBottom, "GlaxayBox", false, true);
		GameObject goTipsCantUpgrade = mygui_ext.FindChild(item_box, "TipCantUpgrade", false, true);
		mygui_ext.SetActiveIfNeed(goTipsCantUpgrade, false);
		GameObject icon = mygui_ext.FindChild(item_box, "AvatarInfoRightPanel/CailiaoBox/Background/selbg/chars/Chars_Full_C_Up_C_Left/icon", false, true);
		mygui_ext.SetText(FindChild("AvatarInfoRightPanel/UpgradeDesc", false, true), Lang.GetString("AvatarUpgrade_UpgradeDesc"));
		// Reset before each evaluation so a previous non-permanent selection does not carry over.
		m_rongheflag = false;
		
		if (_cur_sel_cl_ch_equip != null) {
			mygui_ext.FindChild(item_box, "EquipBar", false, true).SetActive(false);
			equip_ext.SetEquipBoxNoTips(icon, _cur_sel_cl_ch_equip.equip_id, 1, 0, 2, true);
			EquipBase cl_equip_base = DB.EquipBaseMap [_cur_sel_cl_ch_equip.equip_id];
			
			bool is_cant_use;
			// Items with equip_sort_id 2101 and function_type 52 are always accepted. Any other
			// material shows the can't-fill tip when HasAvatar returns false for it.
			if (cl_equip_base.equip_sort_id == 2101 && cl_equip_base.function_type == 52) {
				is_cant_use = false;
			} else {
				is_cant_use = !PluginMM.mainRole.model.HasAvatar(_cur_sel_cl_ch_equip.equip_id);
			}
			if (is_cant_use) {
				mygui_ext.SetTextAndActive(goTipsCantUpgrade, Lang.GetString ("AvatarUpgrade_UpgradeCantFilled", cl_equip_base.title));
			} else {
				mygui_ext.SetActiveIfNeed(goTipsCantUpgrade, false);
			}
			
			// Permanent means both the owned copy and its base data have no positive time limit. A
			// positive value in either switches to the other mode.
			bool is_forever = _cur_sel_cl_ch_equip.use_expire <= 0 && cl_equip_base.useful_time <= 0;
			if (!is_forever) {
				mygui_ext.SetText(FindChild("AvatarInfoRightPanel/UpgradeDesc", false, true), Lang.GetString("AvatarUpgrade_RongheDesc"));
				m_rongheflag = true;
			}
		} else {
			equip_ext.SetEquipBoxUI(icon, 0, 0, 0, 2, true, false, true, -1);
			mygui_ext.SetTextAndActive(mygui_ext.FindChild(item_box, "EquipBar", false, true), Lang.GetString("AvatarUpgrade_GetPropDesc"));
		}
		
		UnityEngine.UI.Button btnAddProba = mygui_ext.FindChild<UnityEngine.UI.Button>(goBottom, "AvatarInfoRightPanel/BtnAddProba", false, true);
		// In that mode probability does not apply, so adding probability is disabled and grayed.
		if (m_rongheflag) {
			btnAddProba.interactable = false;
			ugui_ext.SetGray(mygui_ext.FindChild<UnityEngine.UI.Image>(goBottom, "AvatarInfoRightPanel/BtnAddProba", false, true), true);
			mygui_ext.SetText(mygui_ext.FindChild(goBottom, "Desc", false, true), Lang.GetString("AvatarUpgrade_RongheProbaDesc"));
		} else {
			// The text caps the shown value at 100, so a stored 130 reads as 100. The add button
			// works only below 100.
			mygui_ext.SetText(mygui_ext.FindChild(goBottom, "Desc", false, true), Lang.GetString("AvatarUpgrade_WaitGetProba", Math.Min(base_succ_proba, 100)));
			btnAddProba.interactable = base_succ_proba < 100;
			ugui_ext.SetGray(mygui_ext.FindChild<UnityEngine.UI.Image>(goBottom, "AvatarInfoRightPanel/BtnAddProba", false, true), base_succ_proba >= 100);
		}
		// Upgrade and material buttons are exclusive: upgrade shows only with a selection.
		mygui_ext.FindChild(goBottom, "AvatarInfoRightPanel/BtnUpgrade", false, true).SetActive(_cur_sel_cl_ch_equip != null);
		mygui_ext.FindChild(goBottom, "AvatarInfoRightPanel/Cailiao", false, true).SetActive(_cur_sel_cl_ch_equip == null);
	}
	
	/// <summary>
	/// Opens a quantity dialog for item 21010099 when the probability is below 100. Its maximum is
	/// the count needed to reach 100.
	/// </summary>
	void DoAddProba() {
		ChItemStrong item_strong = PluginMM.equipBarControl.model.GetItemStrong(11, 0);
		AvatarUpgradeBase next_avatar_upgrade_base = _equip_strong_ctrl.GetAvatarUpgradeBase (item_strong.level + 1);
		int base_succ_proba;
		if (item_strong.proba > 0) {
			base_succ_proba = item_strong.proba;
		} else {
			base_succ_proba = next_avatar_upgrade_base.base_succ_proba;
		}
		bool is_can_add_proba = base_succ_proba < 100;
		if (!is_can_add_proba) {
			return;
		}
		CommonBuyInfo buyinfo = new CommonBuyInfo ();
		buyinfo.itemid = 21010099;
		EquipBase equipment = DB.EquipBaseMap [buyinfo.itemid];
		buyinfo.MoneyDesc = Lang.GetString ("AvatarUpgrade_BuyMoneyDesc");
		buyinfo.GetItemDesc = Lang.GetString ("AvatarUpgrade_WaitGetProba", base_succ_proba) + Lang.GetString ("AvatarUpgrade_BuyProbaDesc");
		string title = Lang.GetString ("AvatarUpgrade_BuyTitle", PluginMM.packageControl.model.GetEquipNumberByID (buyinfo.itemid, false), equipment.title);
		// Each item adds the next-level base times function_value1 / 100. For example, current 40,
		// base 20 and function_value1 50 give 10 per item, so ceil(60 / 10) = 6.
		double diff = Math.Ceiling ((double)(100 - base_succ_proba) / (double)(next_avatar_upgrade_base.base_succ_proba * equipment.function_value1 / 100f));
		CommonNumberInputPanel.ShowPanel (true, title, "", 1, (int)diff, 0, Lang.GetString ("T_GraduationSystemTwo_Buy"), null, delegate(int buy_num) {
			_equip_strong_ctrl.model.SendAvatarUpgradeAddProba(buyinfo.itemid, buy_num);
		}, null, null, delegate(int value, CommonNumberInputPanel p) {
			// The callback gets the next-level base probability, not the current one, because the
			// gain per item is based on it.
			this.BuyItemCallback(value, p, next_avatar_upgrade_base.base_succ_proba);
		}, buyinfo, true);
	}
	
	/// <summary>
	/// Refreshes the dialog tip as the chosen amount changes. The cost counts only items beyond
	/// those already owned, and the probability line shows the total gain for that amount.
	/// </summary>
	public void BuyItemCallback(int value, CommonNumberInputPanel p, int base_succ_proba) {
		CommonBuyInfo info = p.Data as CommonBuyInfo;
		int itemid = info.itemid;
		int cur_num = PluginMM.packageControl.model.GetEquipNumberByID (itemid, false);
		int price = PluginMM.equipControl.model.GetEquipPrice (itemid);
		
		// Clamped to zero when owned items cover the request. For example, price 5, value 6 and 2
		// owned gives 20, while value 1 gives 0.
		int diff_money = price * (value - cur_num);
		if (diff_money < 0) {
			diff_money = 0;
		}
		StringBuilder sb = new StringBuilder ();
		if (info.MoneyDesc != "")
			sb.Append (string.Format (info.MoneyDesc, TipsUtils.GetConsumeTips (diff_money, true)));
		if (info.GetItemDesc != "") {
			sb.Append ("\n");
			EquipBase cl_equip_base = DB.EquipBaseMap[itemid];
			// Floored total gain. For example, base 20, function_value1 50 and value 6 give
			// floor(60) = 60.
			sb.Append (string.Format (info.GetItemDesc, System.Math.Floor((double)(base_succ_proba * cl_equip_base.function_value1 * value / 100f))));
		}
		p.updateTip (sb.ToString ());
	}
}
