/*
 * Drives an equipment-slot upgrade panel: it shows the current and next upgrade level of the slot
 * at now_order_by, lets the player pick one material equip, raise the success chance with
 * purchased items, and send the upgrade request. UpdateUI is the single refresh path; data-change
 * callbacks and material selection all funnel into it, and it chains into UpdateHWZJUpgradeUI and
 * UpdateStrongCondUI. UpdateStrongCondUI sets m_rongheflag, which OnClick later reads, so a
 * refresh must run before an upgrade click is handled. The character preview comes from one of two
 * rooms, chosen by now_equip_sort_id when the panel initialises.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

/// <summary>
/// Owns its preview rooms and destroys them in OnTerm; the material-selection subscription exists
/// only between OnShow and OnHide.
/// </summary>
class HWZJUpgradeLogic : mygui2.UILogic
{
	private EquipStrongControl _equip_strong_ctrl;
	private EquipBarControl _equip_bar_ctrl;

	private GuiAppearRoom _room;
	/// <summary>
	/// Material equip chosen in the selection panel; reset on show, hide and after an upgrade
	/// response, and null means no material is picked.
	/// </summary>
	private entity.ChEquip _cur_sel_cl_ch_equip;

	/// <summary>
	/// Read in OnInit, so it must be assigned before initialisation; 1017 selects the running-scene
	/// preview and other values the appear room.
	/// </summary>
	public int now_equip_sort_id;
	/// <summary>
	/// Equip-bar slot whose item and strengthening record this panel reads and upgrades.
	/// </summary>
	public int now_order_by;

	private GuiSceneRoom _role_run_room;
	private obj.ObjAppear _master_apper;

	/// <summary>
	/// True when the selected material puts the upgrade in the alternate mode; recomputed on every
	/// UpdateStrongCondUI pass and read by OnClick.
	/// </summary>
	private bool m_rongheflag = false;

	protected override void OnInit()
	{
		// Only one of _room and _role_run_room is created per instance, so later code that touches
		// either one checks the sort id first.
		if (this.now_equip_sort_id == 1017)
		{
			this._role_run_room = CustomRoom.CreateRoom<GuiSceneRoom>("prefabs_player_run/prefabs_player_run");
			this._role_run_room.SetImage(base.FindChild("raw_model", false, true).GetComponent<RawImage>());
			this._role_run_room.LoadScene("preview_scene_role");
			// Subscribed after LoadScene is called; OnShow also calls the handler directly, which
			// returns early while the model node cannot be found yet.
			this._role_run_room.OnRoomLoadEvent += this.OnSecneLoadComplete;
			return;
		}
		GameObject gameObject = base.FindChild("image_touch", false, true);
		this._room = CustomRoom.CreateRoom<GuiAppearRoom>("appear/master_room");
		this._room.ViewType = AppearViewType.All;
		this._room.SetImage(base.FindChild<RawImage>("image_model", false, true));
		this._room.SetTouchArea(gameObject);
	}

	private void OnSecneLoadComplete()
	{
		RoleAppearData roleeAppearData = this.GetRoleeAppearData();
		GameObject gameObject = mygui_ext.FindChild(this._role_run_room.gameObject, "model_full_150", false, false);
		if (gameObject == null)
		{
			return;
		}
		// The appear object is created once and reused; later calls only push fresh appearance
		// data into it.
		if (this._master_apper == null)
		{
			this._master_apper = ObjUtils.CreateAppear(roleeAppearData);
			this._master_apper.Init(gameObject, true);
			this._master_apper.Notice(ObjNotice.OnMoveStart);
		}
		this._master_apper.SetData(roleeAppearData, null);
		GameObject gameObject2 = mygui_ext.FindChild(this._role_run_room.gameObject, "prefabs/effect/ui/ui_effect_geweimingzong", false, false);
		if (gameObject2 != null)
		{
			Vector3 localPosition = gameObject2.transform.localPosition;
			// Fixed local offset placing the effect inside the preview scene.
			localPosition.x = 3.19f;
			localPosition.y = -0.08f;
			localPosition.z = 1f;
			gameObject2.transform.localPosition = localPosition;
		}
		// Starts the looping foot effect under the task name "jiaobu".
		base.StartTask("jiaobu", this.jiaobuEffect());
	}

	/// <summary>
	/// Loops without end: on each pass it resolves an id, then plays that equip's effect at two
	/// anchor points with a wait after each one. The coroutine ends only when no id can be found,
	/// so removing that item stops it on the next pass.
	/// </summary>
	private IEnumerator jiaobuEffect()
	{
		SafeDictionary<int, entity.EquipBase> equip_base_map = DB.EquipBaseMap;
		OtherRoleModel other_role_model = PluginMM.other_role.model;
		EquipBarModel equip_bar_model = PluginMM.equipBarControl.model;
		while (true)
		{
			// The character lookup is tried first; equip-bar slot 16 is the fallback when it
			// yields zero or less.
			int zongji_id = other_role_model.GetCharacterZongji(0uL);
			if (zongji_id <= 0)
			{
				entity.ChItemBar item_bar = equip_bar_model.GetItemBar(16, 0uL);
				zongji_id = (item_bar != null) ? item_bar.equip_id : 0;
			}
			if (zongji_id <= 0)
			{
				yield break;
			}
			entity.EquipBase zongji_base = equip_base_map[zongji_id];
			for (int i = 1; i <= 2; i++)
			{
				GameObject effect_parent = mygui_ext.FindChild(this._role_run_room.gameObject, "effect_point_" + i, false, true);
				// function_value1 of the resolved equip base is converted to a string and used as
				// the effect name.
				BaseApp.simpleEffect.AddEffect(zongji_base.function_value1.ToString(), Vector3.zero, 0.2f, 0.8f, null, effect_parent.transform, null, false, false);
				yield return 800;
			}
		}
	}

	protected override void OnShow()
	{
		// The handler is added here and removed in OnHide with an equal delegate, so every show
		// has exactly one subscription.
		this._equip_strong_ctrl.eupgrade_comm_clsel_panel.OnSelCailiao += new Action<entity.ChEquip>(this.OnSelCailiao);
		this._cur_sel_cl_ch_equip = null;
		if (this.now_equip_sort_id == 1017)
		{
			// For sort id 1017 the preview is rebuilt on each show because the avatar refresh in
			// UpdateRoleAvatarUI skips that mode.
			this.OnSecneLoadComplete();
		}
		this.UpdateUI(false);
	}

	protected override void OnHide()
	{
		this._equip_strong_ctrl.eupgrade_comm_clsel_panel.OnSelCailiao -= new Action<entity.ChEquip>(this.OnSelCailiao);
		this._cur_sel_cl_ch_equip = null;
	}

	protected override void OnTerm()
	{
		if (this._room != null)
		{
			this._room.Destroy();
			this._room = null;
		}
		if (this._role_run_room != null)
		{
			this._role_run_room.Destroy();
			this._role_run_room = null;
		}
		this._master_apper = null;
	}

	protected override void OnClick(string id)
	{
		if (id == null)
		{
			return;
		}
		if (id == "uratio_btn")
		{
			// uratio_btn buys items that raise the success chance; ib_icon2 and upgrade_btn both
			// open material selection for this slot.
			this.DoAddProba();
			return;
		}
		if (id == "ib_icon2")
		{
			this._equip_strong_ctrl.ShowEUpgradeCommSelPanel(this.now_order_by);
			return;
		}
		if (id == "upgrade_btn")
		{
			this._equip_strong_ctrl.ShowEUpgradeCommSelPanel(this.now_order_by);
			return;
		}
		if (!(id == "btn_upgrade"))
		{
			return;
		}
		// With no material chosen, nothing is sent and the panel is only refreshed.
		if (this._cur_sel_cl_ch_equip == null)
		{
			this.UpdateUI(false);
			return;
		}
		entity.ChItemStrong itemStrong = PluginMM.equipBarControl.model.GetItemStrong(this.now_order_by, 0uL);
		entity.HwzjUpgradeBase hWZJUpgradeBase = this._equip_strong_ctrl.GetHWZJUpgradeBase(this.now_equip_sort_id, itemStrong.level + 1);
		// A stored chance on the strengthening record overrides the table's base chance for the
		// next level; for example proba 0 with a base of 40 gives 40.
		int num = (itemStrong.proba > 0) ? itemStrong.proba : hWZJUpgradeBase.base_succ_proba;
		bool flag;
		// The alternate mode and chances of 100 or more send without asking; any lower chance
		// needs confirmation first, and the request sent after confirming always passes false for
		// the mode flag.
		if (this.m_rongheflag)
		{
			flag = true;
		}
		else
		{
			flag = (num >= 100);
		}
		if (flag)
		{
			this._equip_strong_ctrl.model.SendHWZJUpgrade(this.now_equip_sort_id, this._cur_sel_cl_ch_equip.id, this._cur_sel_cl_ch_equip.equip_id, this.m_rongheflag);
			return;
		}
		Action action = delegate
		{
			this._equip_strong_ctrl.model.SendHWZJUpgrade(this.now_equip_sort_id, this._cur_sel_cl_ch_equip.id, this._cur_sel_cl_ch_equip.equip_id, false);
		};
		CommonMessagePanel.ShowYesNo("", Lang.GetString("hwzj_uprof_uratio_msg"), action, null, "lblTitle|modal_title_refine_stone", 0);
	}

	public void OnEquipBarItemUpdate(entity.ChItemBar item_data)
	{
		this.UpdateUI(false);
	}

	public void OnGetEquipBarInfo()
	{
		this.UpdateUI(false);
	}

	/// <summary>
	/// Strengthening updates are ignored while hidden; UpdateUI checks Visible again anyway.
	/// </summary>
	public void OnGetEquipBarStrongInfo()
	{
		if (base.Visible)
		{
			this.UpdateUI(false);
		}
	}

	public void OnEquipBarItemStrongUpdate(entity.ChItemStrong item_strong)
	{
		if (!base.Visible)
		{
			return;
		}
		this.UpdateUI(false);
	}

	public void OnGetChEquips()
	{
		this.UpdateUI(false);
	}

	private void RecvHWZJUpgradeEvent(int equip_sort_id)
	{
		// The consumed material is cleared before the visibility check, so a hidden panel also
		// forgets it.
		this._cur_sel_cl_ch_equip = null;
		if (!base.Visible)
		{
			return;
		}
		// true skips the avatar refresh, because an upgrade response does not change appearance.
		this.UpdateUI(true);
	}

	public void OnSelCailiao(entity.ChEquip ch_equip)
	{
		if (!base.Visible)
		{
			return;
		}
		this._cur_sel_cl_ch_equip = ch_equip;
		this.UpdateUI(false);
	}

	private void UpdateUI(bool is_no_up_role = false)
	{
		if (!base.Visible)
		{
			return;
		}
		entity.ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(this.now_order_by, 0uL);
		// An empty slot hides the whole panel; the next refresh that finds an equip turns its
		// children back on.
		if (itemBar == null || itemBar.ch_equip_id == 0)
		{
			base.gameObject.SetActive(false);
			return;
		}
		entity.ChEquip ch_equip = PluginMM.equipControl.model.GetEquipInfo(itemBar.ch_equip_id, itemBar.equip_id, 0uL);
		mygui_ext.SetChildsActive(base.gameObject, true);
		base.FindChild("empty_tips", false, true).SetActive(false);
		// Exactly one preview container is shown, chosen by sort id 1017 or 1016.
		mygui_ext.SetActiveIfNeed(base.FindChild("role_run_box", false, true), this.now_equip_sort_id == 1017);
		mygui_ext.SetActiveIfNeed(base.FindChild("appear/master_room", false, true), this.now_equip_sort_id == 1016);
		entity.EquipBase equipBase = DB.EquipBaseMap[ch_equip.equip_id];
		mygui_ext.SetText(base.FindChild("wg_title", false, true), equipBase.title);
		if (!is_no_up_role)
		{
			this.UpdateRoleAvatarUI();
		}
		this.UpdateHWZJUpgradeUI(itemBar, ch_equip, equipBase);
	}

	private void UpdateRoleAvatarUI()
	{
		if (this.now_equip_sort_id == 1017)
		{
			return;
		}
		RoleAppearData roleAppearData = this.GetRoleeAppearData();
		this._room.RotateY = 0f;
		this._room.SetCameraAdjust(0f, -1.4f, 1.51f);
		this._room.SetAppearData(roleAppearData);
	}

	/// <summary>
	/// Builds the player's appearance from the role model and per-character lookups keyed by the
	/// role's gcid.
	/// </summary>
	private RoleAppearData GetRoleeAppearData()
	{
		entity.Character role = PluginMM.role.model.role;
		ulong role_id = role.gcid;
		RoleAppearData roleAppearData = default(RoleAppearData);
		roleAppearData.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(role_id);
		roleAppearData.gender = (byte)role.gender;
		roleAppearData.prof = (byte)role.prof;
		roleAppearData.hairstyle = PluginMM.other_role.model.GetHairStyle(role_id);
		roleAppearData.hair_color = PluginMM.other_role.model.GetHairColor(role_id);
		roleAppearData.cloth_color = PluginMM.other_role.model.GetClothColor(role_id);
		roleAppearData.weaponid = PluginMM.other_role.model.GetCharacterWeapon(role_id);
		roleAppearData.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(role_id);
		roleAppearData.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(role_id);
		roleAppearData.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(role_id);
		roleAppearData.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(role_id);
		return roleAppearData;
	}

	private void UpdateHWZJUpgradeUI(entity.ChItemBar item, entity.ChEquip ch_equip, entity.EquipBase equip_base)
	{
		GameObject gameObject = base.FindChild("right_box", false, true);
		GameObject gameObject2 = mygui_ext.FindChild(gameObject, "level_box", false, true);
		entity.ChItemStrong chItemStrong = this._equip_bar_ctrl.model.GetItemStrong(item.order_by, 0uL);
		// Slot 15 uses a different title string.
		mygui_ext.SetText(base.FindChild("txt_upgrade_title", false, true), Lang.GetString((this.now_order_by == 15) ? "hwzj_upgrade_title_huanwu" : "hwzj_upgrade_title"));
		int level = chItemStrong.level;
		string text = string.Concat(new object[]
		{
			Lang.GetString("dejiezhu_level"),
			"：",
			level
		});
		entity.HwzjUpgradeBase hWZJUpgradeBase = this._equip_strong_ctrl.GetHWZJUpgradeBase(this.now_equip_sort_id, level);
		if (hWZJUpgradeBase != null)
		{
			// Effect values are formatted as colored lines and appended beneath the level line,
			// one per line.
			text = text + "\n" + string.Join("\n", EquipUtils.FormatEffectStr<Hashtable>(hWZJUpgradeBase.effect_values, "[b6e367]", false, false, true).ToArray());
		}
		// Every "+" in the formatted effects becomes the same colon used after the level label.
		mygui_ext.SetText(mygui_ext.FindChild(gameObject2, "txt_strong_level", false, true), text.Replace("+", "："));
		int i = level + 1;
		entity.HwzjUpgradeBase hWZJUpgradeBase2 = this._equip_strong_ctrl.GetHWZJUpgradeBase(this.now_equip_sort_id, i);
		GameObject gameObject3 = mygui_ext.FindChild(gameObject2, "txt_title", false, true);
		GameObject gameObject4 = mygui_ext.FindChild(gameObject2, "next_level_arrow", false, true);
		GameObject gameObject5 = mygui_ext.FindChild(gameObject, "max_level_tips", false, true);
		// Without a table row for level + 1 the slot is at max level: the next-level parts and the
		// whole choose_bg condition area are hidden, and UpdateStrongCondUI is skipped.
		if (hWZJUpgradeBase2 == null)
		{
			gameObject4.SetActive(false);
			gameObject3.SetActive(false);
			gameObject5.SetActive(true);
			mygui_ext.FindChild(gameObject, "choose_bg", false, true).SetActive(false);
			return;
		}
		mygui_ext.SetActiveIfNeed(gameObject4, true);
		mygui_ext.SetActiveIfNeed(gameObject3, true);
		mygui_ext.SetActiveIfNeed(gameObject5, false);
		string text2 = string.Concat(new object[]
		{
			Lang.GetString("dejiezhu_level"),
			"：",
			i
		});
		text2 = text2 + "\n" + string.Join("\n", EquipUtils.FormatEffectStr<Hashtable>(hWZJUpgradeBase2.effect_values, "[b6e367]", false, false, true).ToArray());
		mygui_ext.SetText(mygui_ext.FindChild(gameObject2, "txt_title", false, true), text2.Replace("+", "："));
		this.UpdateStrongCondUI(gameObject, chItemStrong, equip_base, hWZJUpgradeBase2);
	}

	/// <summary>
	/// Fills the material slot, the upgrade-mode label and the success-chance controls, and decides
	/// m_rongheflag from the selected material.
	/// </summary>
	private void UpdateStrongCondUI(GameObject go_right, entity.ChItemStrong item_strong, entity.EquipBase equip_base, entity.HwzjUpgradeBase next_hwzj_upgrade_base)
	{
		GameObject gameObject = mygui_ext.FindChild(go_right, "choose_bg", false, true);
		mygui_ext.SetActiveIfNeed(gameObject, true);
		int base_succ_proba = (item_strong.proba > 0) ? item_strong.proba : next_hwzj_upgrade_base.base_succ_proba;
		GameObject gameObject2 = mygui_ext.FindChild(gameObject, "cailiao_box", false, true);
		GameObject gameObject3 = mygui_ext.FindChild(gameObject2, "txt_cl_tips", false, true);
		mygui_ext.SetActiveIfNeed(gameObject3, false);
		GameObject ib_ch_equip = mygui_ext.FindChild(gameObject2, "ib_icon2", false, true);
		mygui_ext.SetText(base.FindChild("txt_upgrade_mode", false, true), Lang.GetString("hwzj_upgrade_mode_normal"));
		// The flag and mode label are reset to normal first, so only a material that passes the
		// check at the bottom of the else branch sets them.
		this.m_rongheflag = false;
		if (this._cur_sel_cl_ch_equip == null)
		{
			equip_ext.SetEquipBoxUI(ib_ch_equip, 0, 0L, 0, 2, true, false, true, -1);
			mygui_ext.SetTextAndActive(mygui_ext.FindChild(gameObject2, "txt_cost", false, true), Lang.GetString("none"));
		}
		else
		{
			mygui_ext.FindChild(gameObject2, "txt_cost", false, true).SetActive(false);
			equip_ext.SetEquipBoxNoTips(ib_ch_equip, this._cur_sel_cl_ch_equip.equip_id, 1, 0, 2, true);
			entity.EquipBase equipBase = DB.EquipBaseMap[this._cur_sel_cl_ch_equip.equip_id];
			// The material tip can only appear when the material is not sort 2101 with function
			// type 66 or 67.
			bool flag = equipBase.equip_sort_id != 2101 || (equipBase.function_type != 66 && equipBase.function_type != 67);
			if (flag)
			{
				bool flag2;
				// In slot 15 an owned material suppresses the tip; in slot 16 the tip shows only
				// if the material is not owned; in any other slot it always shows.
				if (this.now_order_by == 15 && PluginMM.mainRole.model.HasHuanwu(this._cur_sel_cl_ch_equip.equip_id))
				{
					flag2 = false;
				}
				else if (this.now_order_by == 16)
				{
					flag2 = !PluginMM.mainRole.model.HasZongji(this._cur_sel_cl_ch_equip.equip_id);
				}
				else
				{
					flag2 = true;
				}
				if (flag2)
				{
					mygui_ext.SetTextAndActive(gameObject3, Lang.GetString("hwzj_uprof_cl_tips", new object[]
					{
						equipBase.title
					}));
				}
				else
				{
					mygui_ext.SetActiveIfNeed(gameObject3, false);
				}
			}
			else
			{
				mygui_ext.SetActiveIfNeed(gameObject3, false);
			}
			// A material with no use expiry and no useful time switches the upgrade to the
			// alternate mode.
			if (this._cur_sel_cl_ch_equip.use_expire <= 0 && equipBase.useful_time <= 0)
			{
				mygui_ext.SetText(base.FindChild("txt_upgrade_mode", false, true), Lang.GetString("hwzj_upgrade_mode_ronghe"));
				this.m_rongheflag = true;
			}
		}
		if (this.m_rongheflag)
		{
			// In the alternate mode buying extra chance is disabled and the ratio text is
			// replaced.
			mygui_ext.FindChild<Button>(gameObject, "uratio_btn", false, true).interactable = false;
			UnityEngine.ugui_ext.SetGray(mygui_ext.FindChild<Image>(gameObject, "uratio_btn", false, true), true);
			mygui_ext.SetText(mygui_ext.FindChild(gameObject, "txt_ratio", false, true), Lang.GetString("hwzj_uprof_uratio_ronghe"));
		}
		else
		{
			// The displayed chance is capped at 100, so a stored 120 shows as 100.
			mygui_ext.SetText(mygui_ext.FindChild(gameObject, "txt_ratio", false, true), Lang.GetString("hwzj_uprof_uratio_add_proba", new object[]
			{
				(base_succ_proba > 100) ? 100 : base_succ_proba
			}));
			mygui_ext.FindChild<Button>(gameObject, "uratio_btn", false, true).interactable = (base_succ_proba < 100);
			UnityEngine.ugui_ext.SetGray(mygui_ext.FindChild<Image>(gameObject, "uratio_btn", false, true), base_succ_proba >= 100);
		}
		// btn_upgrade sends the request and is only shown once a material is chosen; upgrade_btn
		// shows otherwise and opens selection.
		mygui_ext.FindChild(gameObject, "btn_upgrade", false, true).SetActive(this._cur_sel_cl_ch_equip != null);
		mygui_ext.FindChild(gameObject, "upgrade_btn", false, true).SetActive(this._cur_sel_cl_ch_equip == null);
		// Applied after both branches so the button's final state depends on both the mode flag
		// and the chance.
		mygui_ext.FindChild<Button>(gameObject, "uratio_btn", false, true).interactable = (!this.m_rongheflag && base_succ_proba < 100);
		UnityEngine.ugui_ext.SetGray(mygui_ext.FindChild<Image>(gameObject, "uratio_btn", false, true), this.m_rongheflag || base_succ_proba >= 100);
	}

	/// <summary>
	/// Computes the current chance as OnClick does, returns if it is already 100 or more, and
	/// otherwise opens a quantity panel for item 21010099 whose confirm sends the add-chance
	/// request.
	/// </summary>
	private void DoAddProba()
	{
		entity.ChItemStrong itemStrong = PluginMM.equipBarControl.model.GetItemStrong(this.now_order_by, 0uL);
		entity.HwzjUpgradeBase null_upgrade_base = this._equip_strong_ctrl.GetHWZJUpgradeBase(this.now_equip_sort_id, itemStrong.level + 1);
		int num = (itemStrong.proba > 0) ? itemStrong.proba : null_upgrade_base.base_succ_proba;
		bool flag = num < 100;
		if (!flag)
		{
			return;
		}
		CommonBuyInfo buyinfo = new CommonBuyInfo();
		buyinfo.itemid = 21010099;
		entity.EquipBase equipBase = DB.EquipBaseMap[buyinfo.itemid];
		buyinfo.MoneyDesc = Lang.GetString("jcs_item_proba_add");
		buyinfo.GetItemDesc = Lang.GetString("hwzj_uprof_uratio_add_proba", new object[]
		{
			num
		}) + Lang.GetString("prometheus_wenzi");
		string null_tips = Lang.GetString("hwzj_uprof_uratio_disable", new object[]
		{
			PluginMM.packageControl.model.GetEquipNumberByID(buyinfo.itemid, false),
			equipBase.title
		});
		// Suggested quantity = ceil((100 - chance) / (base chance × function_value1 / 100)); with
		// chance 40, base 20 and function_value1 50, each item adds 10, so 60 / 10 gives 6.
		double execute = System.Math.Ceiling((double)(100 - num) / (double)(null_upgrade_base.base_succ_proba * equipBase.function_value1 * 1f / 100f));
		// The panel's quantity is passed to the send callback; the second callback reruns
		// BuyItemCallback on each change to refresh the tip.
		CommonNumberInputPanel.ShowPanel(true, null_tips, "", 1, (int)execute, 0, Lang.GetString("open_vip_9"), null, delegate (int buy_num)
		{
			this._equip_strong_ctrl.model.SendHWZJUpgradeAddProba(this.now_equip_sort_id, buyinfo.itemid, buy_num);
		}, null, null, delegate (int value, CommonNumberInputPanel p)
		{
			this.BuyItemCallback(value, p, null_upgrade_base.base_succ_proba);
		}, buyinfo, true);
	}

	/// <summary>
	/// Rebuilds the input panel's tip from the item in p.Data: the cost of units not already owned
	/// and the chance the chosen quantity would add.
	/// </summary>
	public void BuyItemCallback(int value, CommonNumberInputPanel p, int base_succ_proba)
	{
		CommonBuyInfo commonBuyInfo = p.Data as CommonBuyInfo;
		int num = commonBuyInfo.itemid;
		int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(num, false);
		int equipPrice = PluginMM.equipControl.model.GetEquipPrice(num);
		// Only the shortfall is priced: with price 10, 2 owned and value 6, the cost is 40, and it
		// is clamped to 0 when enough are owned.
		int num2 = equipPrice * (value - equipNumberByID);
		if (num2 < 0)
		{
			num2 = 0;
		}
		StringBuilder stringBuilder = new StringBuilder();
		if (commonBuyInfo.MoneyDesc != "")
		{
			stringBuilder.Append(string.Format(commonBuyInfo.MoneyDesc, TipsUtils.GetConsumeTips(num2, true)));
		}
		if (commonBuyInfo.GetItemDesc != "")
		{
			stringBuilder.Append("\n");
			entity.EquipBase equipBase = DB.EquipBaseMap[num];
			// Added chance = floor(base × function_value1 × value / 100); base 20, function_value1
			// 50 and value 6 give 60.
			stringBuilder.Append(string.Format(commonBuyInfo.GetItemDesc, System.Math.Floor((double)(base_succ_proba * equipBase.function_value1 * value * 1f / 100f))));
		}
		p.updateTip(stringBuilder.ToString());
	}
}
