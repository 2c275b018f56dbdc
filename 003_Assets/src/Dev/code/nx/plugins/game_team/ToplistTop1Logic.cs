/*
 * Runs a tab panel that lists the top-ranked player of each leaderboard and shows the selected
 * one's 3D model, name and pets. Data flows from the toplist model into the scroll list, where
 * each item carries its entry. The selected toggle's entry is read back by GetCurTop, which sets
 * _cur_top1 for the click handlers. Character details are requested from the other-role model and
 * drawn once its update event fires. The render room is created in OnInit and destroyed in OnTerm.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using entity;
using obj;
using mygui2;
using UnityObject = UnityEngine.Object;

internal class ToplistTop1Logic : UiLogicSelTab {

	private ToplistControl _toplist_ctrl;
	private PackToplist.Top1Entity _cur_top1;	//当前场景选中的人
	/// <summary>
	/// Offscreen appearance room whose camera output is drawn into the img_avata raw image; it is
	/// owned by this panel.
	/// </summary>
	private GuiAppearRoom _room;

	protected override void OnInit() {
		
		_toplist_ctrl.model.ToplistTop1UpdateEvent += ToplistTop1UpdateEvent;
		PluginMM.other_role.model.OtherRoleUpdateEvent += OtherRoleUpdateEvent;
		// The room is bound to the raw image and touch area before any appearance is set, so later
		// SetAppearData calls render into this panel.
		_room = CustomRoom.CreateRoom<GuiAppearRoom>(AppConst.ToplistTop1Room);
		_room.SetImage (FindChild<RawImage> ("img_avata", false, true));
		_room.SetTouchArea (FindChild ("touch_area_avata", false, true));
		_room.ViewType = AppearViewType.All;
		_room.RotateY = 0f;
	}

	protected override void OnShow() {
		UpdateUI ();
	}

	protected override void OnHide() {
		
	}

	protected override void OnTerm() {
		// Unsubscribes the same handlers added in OnInit, so events after termination do not reach
		// a panel whose room is gone.
		_toplist_ctrl.model.ToplistTop1UpdateEvent -= ToplistTop1UpdateEvent;
		PluginMM.other_role.model.OtherRoleUpdateEvent -= OtherRoleUpdateEvent;
		if (_room) {
			_room.Destroy ();
			_room = null;
		}
	}

	protected override void OnChange(string id) {
		if (id == "bg_scrollview_template") {
			GetCurTop ();	//必须先获取挑选的数值后才能更新。。
			UpdateChAttribUI (true);
		}
	}

	protected override void OnClick(string id) {
		if (id.IndexOf ("ch_pet") == 0) {
			// Pet items get their ChPet attached in SetPetItemData, so the clicked item's data is
			// the pet itself; the owner id comes from the currently selected top player.
			SingePetInfoPanel.ShowPetInfo (mygui_ext.GetData (_cur_sender) as entity.ChPet, _cur_top1.top.gcid);
		} else {
			if (id == "btn_avata") {
				PluginMM.other_role.ShowRole (_cur_top1.top.gcid);
		}
		}
	}

	/// <summary>
	/// 排行榜第一更新完成事件
	/// </summary>
	private void ToplistTop1UpdateEvent() {

		UpdateUI ();
	}

	/// <summary>
	/// 他人角色更新完成事件
	/// </summary>
	private void OtherRoleUpdateEvent() {

		if(Visible)
			UpdateChAttribUI (false);
	}

	/// <summary>
	/// 更新UI
	/// </summary>
	private void UpdateUI() {
		if (!Visible)	//界面隐藏，不允许更新
			return;
		GameObject go_list = FindChild ("bg_scrollview_template", false, true);
		List<PackToplist.Top1Entity> list_top1 = _toplist_ctrl.GetAllTop1s ();
		// With zero entries only the placeholder label stays visible; the role panel and list are
		// hidden and no character refresh runs.
		FindChild ("lbl_none_top_monster", false, true).SetActive (list_top1.Count == 0);
		FindChild ("bg_role", false, true).SetActive (list_top1.Count > 0);
		go_list.SetActive (list_top1.Count > 0);

		if (list_top1.Count > 0) {
			FindChild<UnityEngine.UI.List>("bg_scrollview_template", false, true).UpdateItems(list_top1, SetTop1ItemData);
			// Sends a character request for the selected entry, which UpdateChAttribUI reads back
			// through GetCurTop.
			UpdateChAttribUI (true);
		}
	}

	/// <summary>
	/// 设置排行榜第一玩家的数据
	/// </summary>
	private void SetTop1ItemData(GameObject go_item, PackToplist.Top1Entity item_data) {
		PackToplist.ToplistMember top1 = item_data.top;
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "lbl_toplist_value", false, true), ToplistUtils.GetTop1ValueText(item_data.sort_id, top1));
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "lbl_name", false, true), top1.ch_nick);
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "lbl_toplist_name", false, true), ToplistUtils.GetToplistNameBySort(item_data.sort_id));
		mygui_ext.SetSprite(mygui_ext.FindChild(go_item, "icon_career", false, true), EntityUtils.GetProfIconName(top1.prof));
		// Attaching the entry to the item is what lets GetCurTop recover it from the selected
		// toggle.
		mygui_ext.SetData(go_item, item_data);
	}

	/// <summary>
	/// 更新排行榜第一玩家的角色骨骼属性
	/// </summary>
	private void UpdateChAttribUI(bool is_send_req) {
		GameObject go_role = FindChild("bg_role", false, true);
		GameObject bg_role = mygui_ext.FindChild(go_role, "b_role", false, true);
		PackToplist.ToplistMember top1 = GetCurTop ();

		// Returns null while the character is not yet loaded; with is_send_req true it also asks
		// for it, and the answer comes back through OtherRoleUpdateEvent.
		entity.Character chrInfo = PluginMM.other_role.model.GetCharacter (top1.gcid, is_send_req);
		GameObject bg_ride_pet = FindChild ("bg_ride_pet", false, true);
		bg_ride_pet.SetActive (chrInfo != null);

		if (chrInfo != null) {
			mygui_ext.SetSprite (mygui_ext.FindChild (bg_role, "icon_career", false, true), EntityUtils.GetProfIconName (top1.prof));
			mygui_ext.SetText (mygui_ext.FindChild (bg_role, "lbl_role_name", false, true), chrInfo.nick + "  Lv" + chrInfo.level);

			List<ChPet> hetiAndFightPet = PluginMM.pet.model.GetHetiAndFightCPet (top1.gcid);
			UnityEngine.UI.List list_pet = bg_ride_pet.GetComponent<UnityEngine.UI.List> ();
			list_pet.UpdateItems(hetiAndFightPet, SetPetItemData);
			// Rotation is reset on every refresh so a newly selected character starts facing the
			// same way as at init.
			_room.RotateY = 0f;

			RoleAppearData newRole = new RoleAppearData();
			// 设置角色属性
			newRole.avatar_id = PluginMM.other_role.model.GetCharacterAvatar (top1.gcid);
			newRole.weaponid = PluginMM.other_role.model.GetCharacterWeapon(top1.gcid);
			newRole.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(top1.gcid);
			newRole.cloth_color = PluginMM.other_role.model.GetClothColor (top1.gcid);
			newRole.hairstyle = PluginMM.other_role.model.GetHairStyle (top1.gcid);
			newRole.hair_color = PluginMM.other_role.model.GetHairColor (top1.gcid);
			newRole.gender = (byte)chrInfo.gender;
			newRole.prof = (byte)chrInfo.prof;
			newRole.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(top1.gcid);
			newRole.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire (top1.gcid);

			_room.SetCameraAdjust (1.5f, -3.40f, -7.50f);
			_room.SetAppearData (newRole);
		} else {
			// Without character data the previous player's model is removed, so a stale avatar is
			// not shown under the new name.
			if (_room != null) {
				ObjAppear obj = _room.GetAppear();
				if (obj != null)
					obj.Destroy (false);
			}
			mygui_ext.SetSprite (mygui_ext.FindChild (bg_role, "icon_career", false, true), EntityUtils.GetProfIconName (top1.prof));
			// Falls back to the nickname from the toplist entry, as level is only known once
			// character data arrives.
			mygui_ext.SetText (mygui_ext.FindChild (bg_role, "lbl_role_name", false, true), top1.ch_nick);
		}

		GameObject btn_avata = mygui_ext.FindChild(go_role, "btn_avata", false, true);
		// A Button is added when missing so clicks on the avatar reach OnClick.
		if (btn_avata.GetComponent<UnityEngine.UI.Button>() == null) {
			btn_avata.AddComponent<UnityEngine.UI.Button>();
		}
	}
		
	/// <summary>
	/// 设置宠物数据
	/// </summary>
	private void SetPetItemData(GameObject go_item, entity.ChPet ch_pet)
	{
		PetUIExt.SetPetBoxUI(go_item, ch_pet, false, false, _cur_top1.top.gcid);
		mygui_ext.SetData(go_item, ch_pet);
		if (go_item.GetComponent<UnityEngine.UI.Button>() == null) {
			go_item.AddComponent<UnityEngine.UI.Button>();
		}
	}

	/// <summary>
	/// 获取当前场景人物数值
	/// </summary>
	private PackToplist.ToplistMember GetCurTop() {
		ToggleGroup tog_group = FindChild<ToggleGroup> ("bg_scrollview_template", false, true);
		// Reads the entry attached to the first selected toggle and caches it in _cur_top1, which
		// OnClick and SetPetItemData then use.
		_cur_top1 = mygui_ext.GetData (tog_group.GetFirstSelected ()) as PackToplist.Top1Entity;
		return _cur_top1.top;
	}

}
