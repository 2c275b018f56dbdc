/*
 * Shows a list of free appearance items, a 3D preview of the selected one worn by the player's
 * character, and a claim button held back by a server-time cooldown. OnInit builds the preview
 * room and finds the child objects, and OnShow resets the selection to the first entry before
 * calling updateview. updateview hides every slot, then fills the slots and the preview only when
 * FreeAvatarList has entries. The toggle group (OnChange) and the arrow buttons (OnClick) each set
 * the shared m_curindex and then call updateModel, so m_curindex must stay a valid index into
 * equip_ids.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class FreeAppearPanel : MyPanel2
{
	private GuiAppearRoom m_room;
	private GameObject m_modelGo;
	private GameObject m_contentGo;
	/// <summary>
	/// Slot i shows equip_ids[i], while toggle ids use the 1-based name "FreeAppearItem" + (i + 1).
	/// </summary>
	private int m_curindex;
	private GameObject m_itemlistGo;
	private RoleAppearModel m_model;
	private GameObject m_timeoutgo;
	private GameObject m_textGo;
	private GameObject m_btnGo;
	/// <summary>
	/// Last seen cooldown state: true once server time has reached next_time.
	/// </summary>
	private bool timecanget;

	protected override void OnInit()
	{
		m_modelGo = base.FindChild("Root/Model", false, true);
		// Created here and released in OnTerm.
		m_room = CustomRoom.CreateRoom<GuiAppearRoom>("RoomImagesContainer");
		m_room.ViewType = AppearViewType.All;
		GameObject floatgo = mygui_ext.FindChild(m_modelGo, "ModelModelRoot", false, true);
		m_room.SetCameraAdjust(0.28f, -0.54f, 7.08f);
		m_room.SetTouchArea(floatgo);
		m_room.SetImage(mygui_ext.FindChild<RawImage>(m_modelGo, "RoomImage", false, true));
		RoomTouchBehaviour rtb = GameObjectUtils.GetOrCreateComponent<RoomTouchBehaviour>(floatgo);
		rtb.OnDragBeginEvent = delegate {
		};
		rtb.OnDragEndEvent = delegate {
		};
		m_contentGo = base.FindChild("Root/Content", false, true);
		m_itemlistGo = base.FindChild("Root/Content/SheetScrollView/Content", false, true);
		m_btnGo = base.FindChild("Button", false, true);
		m_timeoutgo = base.FindChild("Root/Content/RegetContainer/Timeout", false, true);
		m_textGo = base.FindChild("Root/Content/RegetContainer/Text", false, true);
		m_model = PluginMM.role_appear.model;
	}

	protected override void OnShow()
	{
		m_curindex = 0;
		updateview();
	}

	private void updateview()
	{
		if (!Visible)
		{
			return;
		}
		// Slots are hidden first so those past the list length stay hidden.
		for (int i = 0; i < m_itemlistGo.transform.childCount; i++)
		{
			mygui_ext.SetActive(m_itemlistGo.transform.GetChild(i), false);
		}
		// A null or empty list leaves all slots hidden and skips updateModel, which would
		// otherwise read equip_ids[0].
		bool visible = m_model.FreeAvatarList != null && m_model.FreeAvatarList.equip_ids.Count > 0;
		if (!visible)
		{
			return;
		}
		updateItems();
		updateModel();
	}

	protected override void OnUpdate()
	{
		// Throttled through TimeUtils.CheckFreq so the check runs only at that frequency.
		if (!TimeUtils.CheckFreq("TimeoutText", 1000))
		{
			return;
		}
		if (m_model.FreeAvatarList == null)
		{
			return;
		}
		int now = TimeUtils.GetServerTimeSec();
		bool can_get = now >= m_model.FreeAvatarList.next_time;
		// The flag is written only when the state flips.
		if (can_get == timecanget)
		{
			return;
		}
		timecanget = can_get;
	}

	/// <summary>
	/// Clears each shown slot's red-dot flag, keyed "freeappear" plus the slot name, and adds it
	/// back only when the cooldown is over and that item is not yet claimed.
	/// </summary>
	private void updateRedFlag()
	{
		int count = m_model.FreeAvatarList.equip_ids.Count;
		for (int i = 0; i < m_itemlistGo.transform.childCount && i < count; i++)
		{
			Transform t = m_itemlistGo.transform.GetChild(i);
			int equipid = m_model.FreeAvatarList.equip_ids[i];
			UILogic.RemoveFlag("freeappear" + t.name);
			if (!timecanget)
			{
				continue;
			}
			bool geted = m_model.FreeAvatarList.geted_ids.Contains(equipid);
			if (geted)
			{
				continue;
			}
			UILogic.AddFlag("freeappear" + t.name, FlagType.RedDot, null, false, -8f, -14f);
		}
	}

	private void updateItems()
	{
		int count = m_model.FreeAvatarList.equip_ids.Count;
		// Limited by both slot count and list count, so list entries with no slot are not shown.
		for (int i = 0; i < m_itemlistGo.transform.childCount && i < count; i++)
		{
			Transform t = m_itemlistGo.transform.GetChild(i);
			t.gameObject.SetActive(true);
			if (i != m_curindex)
			{
				t.GetComponent<Toggle>().isOn = false;
			}
			else
			{
				t.GetComponent<Toggle>().isOn = true;
			}
			int equipid = m_model.FreeAvatarList.equip_ids[i];
			equip_ext.SetEquipBoxNoTips(t.gameObject, equipid, 0, 0, 2, true);
			// Items already in geted_ids are greyed out.
			ugui_ext.SetGrayAll(t.gameObject, m_model.FreeAvatarList.geted_ids.Contains(equipid), true, false);
		}
	}

	protected override void OnTerm()
	{
		// Unity's object test treats both null and a destroyed room as false, so Destroy runs at
		// most once.
		bool destroyed = !m_room;
		if (destroyed)
		{
			return;
		}
		m_room.Destroy();
		m_room = null;
	}

	/// <summary>
	/// Text callback for the countdown label. When claimable it enables the button and returns an
	/// empty string; otherwise it disables the button and formats next_time - now. For example,
	/// next_time 1000 and now 940 give 60 seconds.
	/// </summary>
	private string updateChargeActTime(Text text, object data)
	{
		string str = string.Empty;
		int now = TimeUtils.GetServerTimeSec();
		bool can_get = now >= m_model.FreeAvatarList.next_time;
		if (can_get)
		{
			m_btnGo.GetComponent<Button>().interactable = true;
			m_timeoutgo.SetActive(false);
			m_textGo.SetActive(true);
			return str;
		}
		m_btnGo.GetComponent<Button>().interactable = false;
		m_timeoutgo.SetActive(true);
		m_textGo.SetActive(false);
		int sec = m_model.FreeAvatarList.next_time;
		str = TimeUtils.Format_Time_By_Seconds(sec - now);
		return str;
	}

	private void updateModel()
	{
		int avatarid = m_model.FreeAvatarList.equip_ids[m_curindex];
		EquipBase tx = DB.EquipBaseMap[avatarid];
		Character ch = PluginMM.role.model.role;
		ulong gid = ch.gcid;
		RoleAppearData role = new RoleAppearData();
		role.gender = (byte)ch.gender;
		role.prof = (byte)ch.prof;
		// For package_type 101 the preview shows figure_list[0] as the wing over the character's
		// current avatar. Otherwise it shows the entry as the avatar with the current wing.
		if (tx.package_type != 101)
		{
			role.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(gid);
			role.avatar_id = avatarid;
		}
		else
		{
			role.wing_equip_id = tx.figure_list[0];
			role.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(gid);
		}
		role.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gid);
		role.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(gid);
		role.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(gid);
		role.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(gid);
		// Resets the rotation so each newly selected item starts facing the same way.
		m_room.RotateY = 0f;
		m_room.SetAppearData(role);
		mygui_ext.SetText(mygui_ext.FindChild(m_modelGo, "ModelNameText", false, true), tx.title);
		equip_ext.SetEquipTitleByQuality(mygui_ext.FindChild(m_modelGo, "ModelNameText", false, true), tx.quality);
		bool geted = m_model.FreeAvatarList.geted_ids.Contains(avatarid);
		m_btnGo.GetComponent<Button>().interactable = !geted;
		// A claimed item hides the countdown and attaches no timer text.
		if (geted)
		{
			m_timeoutgo.SetActive(false);
			m_textGo.SetActive(true);
			return;
		}
		m_timeoutgo.SetActive(true);
		m_textGo.SetActive(true);
		mygui_ext.SetDynText(m_timeoutgo.GetComponent<Text>(), updateChargeActTime, null, 0.5f);
	}

	/// <summary>
	/// Wraps around. With count 3, index 3 becomes 0 and index -1 becomes 2.
	/// </summary>
	private void changeIndex(int index)
	{
		int count = m_model.FreeAvatarList.equip_ids.Count;
		if (index >= count)
		{
			m_curindex = 0;
			return;
		}
		if (index < 0)
		{
			m_curindex = count - 1;
			return;
		}
		m_curindex = index;
	}

	protected override void OnChange(string id)
	{
		if (id != "WeaponRound")
		{
			return;
		}
		string str = "";
		str = m_itemlistGo.GetComponent<ToggleGroup>().GetSelectedItemId();
		// The selected id ends in a 1-based number, so it is shifted down by one to give
		// m_curindex.
		int tempIndex = StringUtils2.SplitInt(str, "FreeAppearItem");
		m_curindex = tempIndex - 1;
		updateModel();
	}

	protected override void OnClick(string id)
	{
		if (id == "LeftBtn")
		{
			// LeftBtn moves forward and RightBtn moves back. The toggle group is then re-selected
			// with the matching 1-based id so the list stays in step.
			changeIndex(m_curindex + 1);
			updateModel();
			m_itemlistGo.GetComponent<ToggleGroup>().SelectItemById("FreeAppearItem" + (m_curindex + 1));
			return;
		}
		if (id == "RightBtn")
		{
			changeIndex(m_curindex - 1);
			updateModel();
			m_itemlistGo.GetComponent<ToggleGroup>().SelectItemById("FreeAppearItem" + (m_curindex + 1));
			return;
		}
		if (id == "Button")
		{
			int now = TimeUtils.GetServerTimeSec();
			bool breal = now >= m_model.FreeAvatarList.next_time;
			// Before next_time, only a tip with the remaining time is shown.
			if (!breal)
			{
				int remsecond = m_model.FreeAvatarList.next_time - now;
				BaseMM.notice.ShowTip(Lang.GetString("FREE_APPEAR_CLICK", TimeUtils.Format_Time_By_Seconds(remsecond)));
				return;
			}
			// Asks the model to claim the selected entry's equip id.
			int equipid = m_model.FreeAvatarList.equip_ids[m_curindex];
			m_model.SendChangeFreeAppear(equipid);
		}
	}
}
