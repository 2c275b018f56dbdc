/*
 * Shows a weapon's base level and its three elements, lets the player inject items into an element
 * or raise the base level, and renders a 3D room that follows the selection. Model events write
 * back into shared fields such as _info, _has_inject_ok and _selected_element. OnUpdate sends
 * auto-inject requests and animates the room each frame. A selection of -1 means pick again on the
 * next UpdateUI, 0 means the base level, and 1 to 3 mean an element. A prepared level-up plays a
 * coroutine animation, and while it runs _is_play_up_level blocks UI and room refreshes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using obj;

internal class ShenBingLogic : mygui2.UILogic
{
	/// <summary>
	/// Bitmask for layer 19; room hit tests in OnRoomClick only consider objects on this layer.
	/// </summary>
	const int LAYER_ELEMENT_MASK = 1 << 19;

	ShenBingInfo _info;
	/// <summary>
	/// -1 means reselect on the next UpdateUI, 0 is the base level, 1 to 3 are elements; it drives
	/// the hill angle and the camera target.
	/// </summary>
	int _selected_element;
	/// <summary>
	/// Usually equals _selected_element, but SelectElement forces it to 0 when every element is
	/// already at max.
	/// </summary>
	int _show_element;
	bool _is_auto_inject = false;
	/// <summary>
	/// Gates auto inject: cleared when a request is sent and set again by OnInject, so only one
	/// request is outstanding at a time.
	/// </summary>
	bool _has_inject_ok = false;
	/// <summary>
	/// Earliest time for the next auto request; requests are spaced at least 0.5 seconds apart.
	/// </summary>
	float _next_inject_time;
	/// <summary>
	/// When true, auto inject keeps sending requests without checking whether enough items are
	/// held.
	/// </summary>
	bool _is_auto_inject_use_gold = false;
	bool m_showRenameTipPanel = false;

	/// <summary>
	/// Written by GetInjectCostState only when items are short; the confirmation texts read it.
	/// </summary>
	int _inject_cost_price;

	UnityEngine.UI.RawImage _room_img;
	Transform _room_box;
	RoomInfo _room_info;
	GuiSceneRoom _room;
	GameObject _item_go;
	obj.ItemAppear _item_appear;
	ItemAppearData _item_appear_data;
	GameObject _role_go;
	obj.RoleAppear _role_appear;
	RoleAppearData _role_appear_data;
	float _hill_speed;
	float _camera_speed;
	bool _is_play_up_level = false;
	/// <summary>
	/// Element remembered when a click on the base node switches to level 0, so a second click can
	/// switch back.
	/// </summary>
	int _last_element;

	override protected void OnInit ()
	{
		// The scene loads through the room, and _room_info stays null until OnRoomLoaded, so room
		// updates wait for it.
		InitRoom (true);
		AutoSelectNextTime();
		// Every subscription here is removed in OnTerm, so the two lists must change together.
		PluginMM.shenbing.model.PrepUpgradeLevelEvent += OnPrepUpgradeLevel;
		PluginMM.shenbing.model.InjectEvent += OnInject;
		PluginMM.shenbing.model.InjectFailEvent += OnInjectFail;
		PluginMM.shenbing.model.InfoChangeEvent += UpdateUI;
	}

	override protected void OnTerm ()
	{
		TermRoom ();
		PluginMM.shenbing.model.PrepUpgradeLevelEvent -= OnPrepUpgradeLevel;
		PluginMM.shenbing.model.InjectEvent -= OnInject;
		PluginMM.shenbing.model.InjectFailEvent -= OnInjectFail;
		PluginMM.shenbing.model.InfoChangeEvent -= UpdateUI;
	}

	override protected void OnUpdate ()
	{
		if (_is_auto_inject && _has_inject_ok && Time.time >= _next_inject_time) {
			// Unless the gold flag is set, auto inject stops with a tip as soon as held items no
			// longer cover the cost (state 2 or 0).
			if (_is_auto_inject_use_gold || GetInjectCostState () == 1) {
				// Cleared before sending so no second request leaves before the reply sets it
				// again in OnInject.
				_has_inject_ok = false;
				_next_inject_time = Time.time + 0.5f;
				PluginMM.shenbing.Inject (_show_element);
			}
			else {
				BaseMM.notice.ShowTip (Lang.GetString ("SHENBING_11"), false, false);
				ToggleAutoInject (false);
				// Returning here also skips UpdateRoom for this frame.
				return;
			}
		}

		UpdateRoom ();
	}

	override protected void OnShow ()
	{
		// _info is cleared so nothing uses stale data; UpdateUI then reloads whatever info the
		// model currently holds.
		PluginMM.shenbing.model.SendGetInfo (true);
		_info = null;
		_is_auto_inject = false;
		_last_element = 0;
		UpdateUI ();
	}

	/// <summary>
	/// Shows the rename panel and waits for it to hide, then shows the tunshi panel and waits
	/// likewise; the leave callback only logs.
	/// </summary>
	IEnumerator _PlayShowLevelupPanel(){
		Task.SetLeave (() => { Log.LogInfo ("Shenbing::ShowLevelupPanel leave"); });

		PluginMM.shenbing.showRenamePanel (true);
		if (PluginMM.shenbing.rename_panel != null) {
			while (PluginMM.shenbing.rename_panel.IsShow)
				yield return null;
		}

		PluginMM.shenbing.showTunshiPanel (true);
		if (PluginMM.shenbing.tungshi_panel != null) {
			while (PluginMM.shenbing.tungshi_panel.IsShow)
				yield return null;
		}
	}

	void OnPrepUpgradeLevel (int lastlevel, int curlevel)
	{
		if (!base.Visible)
			return;

		m_showRenameTipPanel = false;
		if (_info != null) {
			int id = _info.view_ebase.id;
			// Only crossing the level-11 threshold flags the rename tip: 10 to 11 sets it, while
			// 11 to 12 does not.
			if (curlevel >= 11 && lastlevel < 11)
				m_showRenameTipPanel = true;
			// The equip id of the viewed base is what the animation puts on the role.
			PlayUpLevel (id);
		}

		// Resetting info, auto inject and selection makes the next UpdateUI pick the first element
		// that is not at max.
		_info = null;
		_is_auto_inject = false;
		AutoSelectNextTime ();
	}

	void OnInject ()
	{
		if (!base.Visible)
			return;

		_info = PluginMM.shenbing.model.info;
		_has_inject_ok = true;

		// With the base level shown there is nothing to inject, so auto inject stops.
		if (_show_element <= 0) {
			_is_auto_inject = false;
			return;
		}

		var element = _info.FindElement (_show_element);
		// Once the element reaches max, auto inject stops and selection resets to -1 so the next
		// UpdateUI moves to another element.
		if (element.cur_detail.is_max != 0) {
			AutoSelectNextTime();
			_is_auto_inject = false;
		}
	}

	void OnInjectFail ()
	{
		if (base.Visible) {
			_is_auto_inject = false;
			UpdateButtonInfo();
		}
	}

	void UpdateUI ()
	{
		if (!base.Visible)
			return;
		// During the level-up animation nothing refreshes; the animation's callback calls UpdateUI
		// when it finishes.
		if (_is_play_up_level)
			return;

		_info = PluginMM.shenbing.model.info;
		if (_info == null)
			return;

		// A -1 selection left by AutoSelectNextTime triggers a fresh pick here.
		if (_selected_element < 0) SelectFirstElement ();

		GameObject tunshiBtn = base.FindChild ("dialog_panel", false, false);
		GameObject expBtn = base.FindChild ("BtnExp_1", false, false);
		if (tunshiBtn != null) {
			// Both buttons appear from base level 11 on, the same threshold that flags the rename
			// tip.
			tunshiBtn.SetActive(_info.cur_sbase.level >= 11);
		}
		if (expBtn != null) {
			expBtn.SetActive(_info.cur_sbase.level >= 11);
		}

		UpdateTitle ();
		UpdateAttribInfo ();
		UpdateButtonInfo ();
		UpdateRoomInfo ();
	}

	/// <summary>
	/// Walks _info.elements in order and selects the first whose current detail is not at max; if
	/// all are at max it selects the base level 0.
	/// </summary>
	void SelectFirstElement ()
	{
		foreach (var ele in _info.elements) {
			if (ele.cur_detail.is_max == 0) {
				SelectElement (ele.info.element);
				return;
			}
		}

		SelectElement (0);
	}

	void SelectElement (int element)
	{
		// Repeats are ignored, so forcing a re-pick of the same element needs AutoSelectNextTime
		// to set -1 first.
		if (element < 0 || element == _selected_element)
			return;
		if (!base.Visible)
			return;

		_selected_element = element;
		_show_element = element;
		_is_auto_inject = false;

		// _selected_element keeps the element so the hill still turns to it, but the panels show
		// the base level instead.
		if (element > 0 && _info.is_all_elements_max)
			_show_element = 0;

		UpdateAttribInfo ();
		UpdateButtonInfo ();
	}

	void AutoSelectNextTime ()
	{
		_selected_element = _show_element = -1;
	}

	void UpdateTitle ()
	{
		string text;
		// Three titles: the max-level text with the real name, the custom name if one was set, or
		// the base title of the viewed equip.
		if (_info.cur_sbase.is_max != 0) {
			text = Lang.GetString ("SHENBING_1", _info.getRealName ());
		}
		else {
			if (_info.haveChangeName ()) {
				text = _info.getRealName ();
			} else {
				text = Lang.GetString ("SHENBING_3", _info.view_ebase.title);
			}
		}

		base.SetText ("txt_title", text);
	}

	void UpdateAttribInfo ()
	{
		string str_title = null;
		Hashtable attrib_cur = null;
		Hashtable attrib_next = null;

		attrib_cur = PluginMM.shenbing.GetTotalAttrib (_info.prof, _info.info, null);
		// For the base level, next-level stats come from temporarily raising info.level and
		// clearing element levels, then undoing both; skipping either undo would leave the shared
		// _info changed.
		if (_show_element == 0) {
			if (_info.cur_sbase.is_max == 0) {
				_info.info.level += 1;
				int[] old_levels = _info.ClearElementLevels ();
				attrib_next = PluginMM.shenbing.GetTotalAttrib (_info.prof, _info.info, null);
				_info.info.level -= 1;
				_info.RestoreElementLevels (old_levels);

				// After the undo, e.g. level 5 gives a title built from 5 and 6.
				str_title = Lang.GetString ("SHENBING_2", _info.info.level, _info.info.level + 1);
				str_title = HtmlUtils.SetColor (str_title, (UnityEngine.UI.TextStyleId)501);
			}
		}
		else if (_show_element > 0) {
			// element info
			var einfo = _info.FindElement (_show_element);
			if (einfo.cur_detail.is_max == 0) {
				// Same trick for an element: star is raised by one, totals are computed, then star
				// is restored.
				einfo.info.star += 1;
				attrib_next = PluginMM.shenbing.GetTotalAttrib (_info.prof, _info.info, null);
				einfo.info.star -= 1;
			}

			// The key is built from the element number, e.g. element 2 gives "SHENBING_02".
			str_title = Lang.GetString ("SHENBING_0" + _show_element);
			str_title = HtmlUtils.SetColor (str_title, GetElementColor (_show_element));
		}

		// Empty tables count as no stats, so the max panel or the none text shows instead.
		if (attrib_cur != null && attrib_cur.Count == 0)
			attrib_cur = null;
		if (attrib_next != null && attrib_next.Count == 0)
			attrib_next = null;

		// attrib
		GameObject go = base.FindChild ("button_info", false, true);
		GameObject go_level = mygui_ext.FindChild (go, "att_txt_element", false, true);

		string str_pre = BaseApp.IsLangCnOrTw () ? "" : " ";
		string str_post = "\n";
		string str_none = Lang.GetString ("SHENBING_6");

		string str_cur = attrib_cur != null ? EquipUtils.FormatEffectStr_Color (attrib_cur, null, str_pre, str_post, true, true) : str_none;
		string str_next = attrib_next != null ? EquipUtils.FormatEffectStr_Color (attrib_next, attrib_cur, str_pre, str_post, true, true) : str_none;

		mygui_ext.SetText (go, "title", str_title);

		// With next stats, the current/next pair shows; otherwise (base or element at max) only
		// the current stats show in max_attrib.
		if (attrib_next != null) {
			go_level.SetActive (true);
			mygui_ext.SetText (go_level, "Text2", str_cur);
			mygui_ext.SetText (go_level, "Text3", str_next);
			mygui_ext.SetActive (go, "max_attrib", false, true);
		}
		else {
			go_level.SetActive (false);
			mygui_ext.SetTextAndActive (go, "max_attrib", str_cur);
		}
	}

	void UpdateButtonInfo ()
	{
		var go = base.FindChild ("button_info", false, true);
		var go_btns = mygui_ext.FindChild (go, "buttons", false, true);
		var go_cost = mygui_ext.FindChild (go, "cost", false, true);
		var go_exp = mygui_ext.FindChild (go, "exp", false, true);

		string max_text = null;
		string btn_ok_text = null;
		string btn_auto_text = null;
		string btn_upgrade_text = null;

		// cost
		int need_equipid = 0;
		int need_num = 0;
		int show_exp = 0;
		int need_exp = 0;

		// Texts left null are passed to SetTextAndActive as null; each branch fills only the
		// buttons its state uses.
		if (_show_element != 0) {
			var ele = _info.FindElement (_show_element);
			var detail = ele.cur_detail;
			show_exp = ele.info.exp;

			if (detail.is_max == 0) {
				var detail_view = ele.view_detail;
				need_equipid = detail_view.equip_id;
				need_num = detail_view.equip_num;

				// While auto inject runs, only the auto button gets text; the ok button gets none.
				if (_is_auto_inject) {
					btn_auto_text = Lang.GetString ("SHENBING_7");
				}
				else {
					btn_ok_text = Lang.GetString ("SHENBING_4");
					btn_auto_text = Lang.GetString ("SHENBING_16");
				}

				need_exp = detail_view.need_exp;
			}
			else {
				max_text = Lang.GetString ("SHENBING_8");
				// At max, the shown exp equals the needed exp, so the bar reads full, e.g.
				// 300/300.
				show_exp = need_exp = ele.view_detail.need_exp;
			}
		}
		else if (_info.cur_sbase.is_max == 0) {
			var sbase = _info.view_sbase;
			need_equipid = sbase.juexing_equip_id;
			need_num = sbase.juexing_equip_num;
			btn_ok_text = Lang.GetString ("SHENBING_5");
			btn_upgrade_text = Lang.GetString ("SHENBING_14");
			Log.LogInfo ("Shenbing::juexing equip {0}", need_equipid);
		}
		else {
			max_text = Lang.GetString ("SHENBING_15");
		}

		// The base-level branch leaves need_exp at 0, which hides the exp bar; equip id 0 hides
		// the cost block.
		SetCostInfo (go_cost, need_equipid, need_num);
		SetExpInfo (go_exp, show_exp, need_exp);

		mygui_ext.SetTextAndActive (go_btns, "btn_ok", btn_ok_text);
		mygui_ext.SetTextAndActive (go_btns, "btn_gold_buy", btn_auto_text);
		mygui_ext.SetTextAndActive (go_btns, "btn_max", max_text);
		mygui_ext.SetTextAndActive (go_btns, "btn_upgrade", btn_upgrade_text);
	}

	static void SetCostInfo (object go, int equip_id, int need_num)
	{
		if (equip_id == 0) {
			((GameObject)go).SetActive (false);
			return;
		}

		entity.EquipBase ebase = DB.EquipBaseMap [equip_id];
		string shenbing_cost_action = Lang.GetString ("SHENBING_9");
		int has_num = PluginMM.packageControl.model.GetEquipNumberByID (equip_id, false);
		string text = Lang.GetString ("SHENBING_10", has_num);
		// Style 201 when held items are fewer than needed, otherwise 501.
		UnityEngine.UI.TextStyleId style = has_num < need_num ? (UnityEngine.UI.TextStyleId)201 : (UnityEngine.UI.TextStyleId)501;

		((GameObject)go).SetActive (true);
		mygui_ext.SetTips ((GameObject)go, ebase);
		mygui_ext.SetText ((GameObject)go, "t_name", shenbing_cost_action);
		mygui_ext.SetRawImage ((GameObject)go, "res", ebase.pic_id.ToString ());
		mygui_ext.SetTextAndStyle ((GameObject)go, "text_desc", text, style);
	}

	static void SetExpInfo (object go, int show_exp, int max_exp)
	{
		if (max_exp == 0) {
			((GameObject)go).SetActive (false);
		}
		else {
			// The bar is drawn by scaling t_progrss on x by the rate from GetRate.
			float rate = MathUtils.GetRate (show_exp, max_exp);
			string str = string.Format ("{0}/{1}", show_exp, max_exp);

			((GameObject)go).SetActive (true);
			mygui_ext.SetText ((GameObject)go, "Text1", str);

			Transform rt_progrss = mygui_ext.FindChild<Transform> ((GameObject)go, "t_progrss", false, true);
			rt_progrss.localScale = new Vector3 (rate, 1, 1);
		}
	}

	override protected void OnClick (string id)
	{
		switch (id) {
		case "dialog_panel":
			PluginMM.shenbing.showTunshiPanel (true);
			break;
		case "btn_ok": OnPressOk (); break;
		case "btn_gold_buy": OnPressAuto (); break;
		case "scene_img": OnRoomClick (); break;
		case "btn_ok_face":
			PluginMM.shenbing.showRenamePanel (true);
			break;
		}
	}

	override protected void OnDrag (string id)
	{
		switch (id) {
		case "scene_img": OnRoomDrag (); break;
		}
	}

	void OnPressOk ()
	{
		// The base level sends an upgrade request with no cost check in this method.
		if (_show_element == 0) {
			PluginMM.shenbing.UpgradeLevel ();
			return;
		}

		var ele = _info.FindElement (_show_element);
		var detail = ele.cur_detail;
		if (detail.is_max != 0)
			return;

		int inject_state = GetInjectCostState ();

		// State 1 injects at once, state 2 asks for confirmation with the price, and state 0 (max)
		// does nothing.
		if (inject_state == 1) {
			PluginMM.shenbing.Inject (_show_element);
			return;
		}

		if (inject_state != 2)
			return;

		string str = Lang.GetString ("SHENBING_13", TipsUtils.GetConsumeTips (_inject_cost_price, true));
		// The lambda reads _show_element when confirmed, not when the dialog opened.
		Action callback = ()=>{ PluginMM.shenbing.Inject (_show_element); };

		CommonMessagePanel.ShowYesNo (null, str, callback, null, "SHENBING_Tips1", 0);
	}

	void OnPressAuto ()
	{
		if (_show_element <= 0)
			return;

		// A second press stops auto inject.
		if (_is_auto_inject) {
			ToggleAutoInject (false);
			return;
		}

		int state = GetInjectCostState ();

		// Auto inject is off here, so ToggleAutoInject(false) turns it on without the gold flag.
		if (state == 1) {
			ToggleAutoInject (false);
			return;
		}

		if (state != 2)
			return;

		string str = Lang.GetString("SHENBING_12", 10, _inject_cost_price);

		Action callback = delegate()
        {
            ToggleAutoInject (true);
        };

		CommonMessagePanel.ShowYesNo (null, str, callback, null, "SHENBING_Tips2", 0);
	}

	/// <summary>
	/// Flips the running state rather than setting it, so callers rely on knowing the current
	/// value; the gold flag is always overwritten.
	/// </summary>
	void ToggleAutoInject (bool use_gold)
	{
		_is_auto_inject_use_gold = use_gold;

		_is_auto_inject = !_is_auto_inject;

		// Set true so OnUpdate may send the first request right away after starting.
		_has_inject_ok = true;

		UpdateButtonInfo ();
	}

	static UnityEngine.UI.TextStyleId GetElementColor (int element)
	{
		UnityEngine.UI.TextStyleId id;
		// Element 1 maps to style 501, element 2 to 401, element 3 to 201, and any other value to
		// 301.
		if (element == 1)
			id = (UnityEngine.UI.TextStyleId)501;
		else if (element == 2)
			id = (UnityEngine.UI.TextStyleId)401;
		else if (element == 3)
			id = (UnityEngine.UI.TextStyleId)201;
		else
			id = (UnityEngine.UI.TextStyleId)301;
		return id;
	}

	/*
		return
			0 element is at max level
			1 enough items to inject
			2 items missing, gold needed
	 */
	int GetInjectCostState ()
	{
		// Works on _show_element, so callers must already have an element selected.
		var ele = _info.FindElement (_show_element);

		if (ele.cur_detail.is_max != 0)
			return 0;

		var detail_view = ele.view_detail;
		int equip_id = detail_view.equip_id;
		int need_num = detail_view.equip_num;
		int has_num = PluginMM.packageControl.model.GetEquipNumberByID (equip_id, false);

		int result;
		if (has_num < need_num) {
			// Only this branch updates the cached price; states 0 and 1 leave the old value.
			_inject_cost_price = PluginMM.equipControl.model.GetEquipPrice (equip_id);
			result = 2;
		}
		else {
			result = 1;
		}

		return result;
	}

	void ConfirmInject (string msg_id, string dialog_id, Action callback)
	{
		CommonMessagePanel.ShowYesNo (null, Lang.GetString (msg_id), callback, null, dialog_id, 0);
	}

	public override void OnCollectDepends (ResPack pack)
	{
		// Adds the prefab that InitRoom loads to this UI's resource pack.
		pack.AddPrefab ("uieffectsource/DT_zhuangbeiheritageip01");
	}

	void InitRoom (bool is_ui)
	{
		// The UI path creates the room and hooks its image; the cut-scene path leaves _room null
		// and its caller passes a room to BuildRoomInfo.
		if (is_ui) {
			_room_img = base.FindChild<UnityEngine.UI.RawImage> ("scene_img_mod", false, true);
			_room_box = base.FindChild<RectTransform> ("scene_img", false, true);
			_room_info = null;
			_room = CustomRoom.CreateRoom<GuiSceneRoom>("DT_zhuangbeiheritageip01");
			// Subscribed before LoadScene so OnRoomLoaded runs when loading completes.
			_room.OnRoomLoadEvent += OnRoomLoaded;
			_room.LoadScene ("uieffectsource/DT_zhuangbeiheritageip01");
			_room.SetImage (_room_img);
		}

		// Item and role containers are built in both modes: the item shows the weapon, and the
		// role is used only by the level-up animation.
		_item_appear_data = new ItemAppearData();
		_item_appear_data.has_tmp_appear = false;
		_item_go = new GameObject ("item_container");
		_item_appear = new obj.ItemAppear ();
		_item_appear.Init (_item_go, false);
		_item_appear.SetData(_item_appear_data, null);

		_role_appear_data = new RoleAppearData ();
		_role_appear_data.has_tmp_appear = false;
		_role_go = new GameObject ("role_container");
		_role_appear = new obj.RoleAppear ();
		_role_appear.model_quality = ObjModelQuality.High;
		_role_appear.Init (_role_go, false);
		_role_appear.SetData (_role_appear_data, null);

		_is_play_up_level = false;
	}

	void TermRoom ()
	{
		_room_img = null;
		_room_box = null;

		if (_room != null) {
			_room.Destroy ();
			_room = null;
		}

		_room_info = null;

		if (_item_appear != null) {
			_item_appear.Destroy (true);
			_item_appear = null;
			_item_go = null;
			_item_appear_data = null;
		}

		// The role part is skipped when it was already released.
		if (_role_appear == null)
			return;

		_role_appear.Destroy (true);
		_role_appear = null;
		_role_go = null;
		_role_appear_data = null;
	}

	void UpdateRoom ()
	{
		// Room updates wait until the scene has loaded and pause during the level-up animation.
		if (_room_info == null)
			return;
		if (_is_play_up_level)
			return;

		UpdateRoomHill ();
		UpdateRoomCamera ();
		UpdateRoomInfo ();
	}

	void OnRoomLoaded ()
	{
		_room.FixColorMask ();
		BuildRoomInfo (_room);
		UpdateRoomInfo ();
	}

	void OnRoomClick ()
	{
		if (_room_info == null)
			return;

		// Only hits on the element layer count, and only nodes named root_ip_shenbing; their
		// parent's name tells which part was clicked.
		var hit = _room.HitTest(_cur_event_data.pointerEventData, LAYER_ELEMENT_MASK);
		if (hit == null)
			return;
		if (hit.name != "root_ip_shenbing")
			return;

		var name = hit.transform.parent.name;
		// The base node toggles: with element 2 selected, a click stores 2 and selects 0, and the
		// next click selects 2 again.
		if (name == "shenbing_ip") {
			if (_selected_element == 0) {
				SelectElement (_last_element);
			}
			else {
				_last_element = _selected_element;
				SelectElement (0);
			}
		} else {
			string prefix = "shenbing_";
			if (name.StartsWith (prefix)) {
				// Reads the single digit after the prefix, e.g. "shenbing_3" gives 3.
				int element = int.Parse (name.Substring (prefix.Length, 1));
				SelectElement (element);
			}
		}
	}

	void OnRoomDrag ()
	{
	}

	void BuildRoomInfo (GuiSceneRoom room)
	{
		var scene_root = room.GetSceneRoot ();
		var trans = scene_root.transform;

		// Element nodes are looked up under the hill's bone so they turn with it.
		var t_hill = trans.FindChild ("xianding_ip_Prefabs");
		var t_parent = t_hill.FindChild ("Bip001/Bip001 Pelvis/zhuangbei");

		var room_info = new RoomInfo ();
		room_info.root = trans;
		room_info.camera = room.GetSceneCamera ();

		room_info.pos_a1 = trans.Find ("pos_a_1");
		room_info.pos_a2 = trans.Find ("pos_a_2");
		room_info.path_b1 = trans.Find ("pos_speed_line_1");
		room_info.path_b2 = trans.Find ("pos_speed_line_2");

		room_info.t_hill = t_hill;
		room_info.t_parent = t_parent;
		room_info.t_base = t_parent.FindChild ("shenbing_ip");

		room_info.ele_list = new List<ElementInfo> ();
		// Assigned before the loop; UI labels are filled only when _room_box exists, i.e. in UI
		// mode.
		_room_info = room_info;

		for (int i = 1; i <= 3; ++i) {
			Transform ele_root = t_parent.FindChild ("shenbing_" + i);

			var ele = new ElementInfo ();
			ele.id = i;
			ele.root = ele_root;
			ele.center = ele_root.FindChild ("root_ip_shenbing");
			// -1 matches no star count, so the first UpdateRoomInfo always builds the effect.
			ele.cur_show_star = -1;

			if (_room_box != null) {
				var ui_rt = _room_box.FindChild ("shenbing_" + i) as RectTransform;
				ele.title = Lang.GetString ("SHENBING_0" + i);
				ele.ui_rt = ui_rt;
				ele.ui_txt = ui_rt.Find ("Text").GetComponent<UnityEngine.UI.Text> ();
			}

			_room_info.ele_list.Add (ele);
		}
	}

	void UpdateRoomInfo ()
	{
		if (!base.Visible)
			return;
		if (_info == null)
			return;
		if (_room_info == null)
			return;

		foreach (var info in _room_info.ele_list) {
			var ele = _info.FindElement (info.id);

			// Projects the element center onto the room image, converts it into the box's space,
			// then raises the label by 20 units.
			Vector2 img_pos = _room.WorldToImageLocalPos (info.center.position);
			Vector3 vec3_ok = TransformUtils.CalculatePos2(_room_img.transform, img_pos, _room_box.transform);
			vec3_ok.y += 20f;
			info.ui_rt.anchoredPosition = vec3_ok;

			int star = ele.info.star;
			// A maxed element always shows 10/10.
			if (ele.cur_detail.is_max != 0)
				star = 10;

			string text = string.Format ("{0}/{1}", star, 10);
			info.ui_txt.text = text;

			// The mesh effect is rebuilt only when the displayed star changes.
			if (info.cur_show_star != star) {
				info.cur_show_star = star;
				UpdateElementExpEffect (info);
			}
		}

		// check_modify is true, so the weapon is reattached only when its effect id changes.
		UpdateRoomWeapon (true, true, _info.prof, _info.view_ebase);
	}

	void UpdateRoomWeapon (bool check_modify, bool is_ui, int prof, entity.EquipBase ebase)
	{
		bool is_changed = false;

		int horn_id, effect_id;
		EquipUtils.GetShenbingBianxingInfo (ebase.id, out horn_id, out effect_id);
		if (check_modify) {
			if (effect_id != _item_appear_data.res_id) {
				is_changed = true;
			}
		}
		else {
			is_changed = true;
		}

		if (is_changed) {
			SetWeaponPos (prof, is_ui);

			_item_appear_data.res_id = effect_id;
			// Derived from the effect id, e.g. 12 gives 1201.
			_item_appear_data.partical_id = effect_id * 100 + 1;

			_item_appear.Visible = true;
			_item_appear.Notice (ObjNotice.ChangeAppear);
		}
	}

	void SetWeaponPos (int prof, bool is_ui)
	{
		string parent_name;
		if (!is_ui)
			parent_name = "bone_model_loading";
		else
			parent_name = "bone_model_idle";

		// e.g. prof 2 in UI mode gives "bone_model_idle2"; cut scenes use the loading bone.
		parent_name += prof;

		Transform parent;
		parent = _room_info.t_parent.FindChild (parent_name);

		var t_item = _item_go.transform;
		t_item.SetParent (parent, false);
		t_item.localPosition = Vector3.zero;
		t_item.localRotation = Quaternion.identity;
	}

	static void UpdateElementExpEffect (object info)
	{
		var ele = (ElementInfo)info;

		Transform root = ele.root;
		// e.g. 4 stars gives (4 + 0.3) / 10 = 0.43, so both planes change at 43% of their UV
		// width.
		float rate = (ele.cur_show_star + 0.3f) / 10.0f;
		Log.LogInfo("{0} {1}", ele.cur_show_star, rate);
		ModifyMesh (root, "Plane005", rate);
		ModifyMesh (root, "Plane006", rate);
	}

	static void ModifyMesh (object root, object name, float rate)
	{
		Transform target_trans = ((Transform)root).FindChild ((string)name);
		MeshFilter mfilter = target_trans.GetComponent<MeshFilter> ();
		// sharedMesh is the mesh asset itself, so the edit reaches every filter that shares it.
		Mesh mesh = mfilter.sharedMesh;

		bool is_readable = mesh.isReadable;
		// A mesh that is not readable cannot be read back, so it is logged and left unchanged.
		if (!is_readable) {
			Log.LogError("ModifyMesh error, {0} {1}", name, rate);
			return;
		}

		Vector2[] uv = mesh.uv;
		Color[] hidetype = mesh.colors;
		Vector3[] vertices = mesh.vertices;
		for (int i = 0; i < uv.Length; ++i) {
			Vector3 vec3 = vertices [i];

			// Vertices with uv.x below rate get positive z, and the rest get negative z; applying
			// the same rate twice leaves them the same.
			if (uv [i].x < rate) {
				if (vec3.z < 0)
					vec3.z = -vec3.z;
			}
			else {
				if (vec3.z > 0)
					vec3.z = -vec3.z;
			}

			vertices[i] = vec3;
		}

		mesh.colors = hidetype;
		mesh.vertices = vertices;
	}

	void UpdateRoomHill ()
	{
		// hill rotate
		if (_selected_element <= 0)
			return;

		// Element 1 faces 0 degrees, 2 faces 120 and 3 faces 240; a selection of 0 or -1 leaves
		// the hill as it is.
		int angle = (_selected_element - 1) * 120;
		var eulerAngles = _room_info.t_hill.localEulerAngles;
		if (Mathf.Abs (eulerAngles.y - angle) <= 0.001f)
			return;

		// Damped over about 0.15 seconds with a cap of 360 degrees per second; _hill_speed carries
		// velocity between frames.
		eulerAngles.y = Mathf.SmoothDampAngle (eulerAngles.y, angle, ref _hill_speed, 0.15f, 360, Time.deltaTime);
		_room_info.t_hill.localEulerAngles = eulerAngles;
	}

	void UpdateRoomCamera ()
	{
		bool is_base = _selected_element == 0;
		// The base selection moves the camera from pos_a1 toward pos_a2, and elements move it
		// back.
		Transform from = is_base ? _room_info.pos_a1 : _room_info.pos_a2;
		Transform target = is_base ? _room_info.pos_a2 : _room_info.pos_a1;
		Transform cam = _room_info.camera.transform;

		float left = (cam.position - target.position).magnitude;
		if (left < 0.001f)
			return;

		float total = (from.position - target.position).magnitude;
		// Progress comes from the remaining distance, e.g. total 10 and left 4 give 0.6, which is
		// then damped toward 1.
		float progress = 1f - Mathf.Clamp01 (left / total);
		float rate = Mathf.SmoothDamp (progress, 1f, ref _camera_speed, 0.15f);

		Vector3 pos = Vector3.Lerp (from.position, target.position, rate);
		Quaternion rot = Quaternion.Lerp (from.rotation, target.rotation, rate);
		cam.position = pos;
		cam.rotation = rot;
	}

	void PlayUpLevel (int equip_id)
	{
		if (_is_play_up_level)
			return;
		base.StartTask ("up_level", _PlayUpLevel (true, equip_id, null));
	}

	void _OnAnimPanelHide ()
	{
		// Hiding the panel stops the animation task; the shenming sequence starts only at level 11
		// or above with the tip flagged.
		base.StopTask ("up_level");
		if (PluginMM.shenbing.model.info.cur_sbase.level >= 11) {
			if(m_showRenameTipPanel){
				base.StartTask ("show_shenming", _PlayShowLevelupPanel());
			}
		}
	}

	// is_ui means UILogic
	IEnumerator _PlayUpLevel(bool is_ui, int equip_id, scenario.TriggerRunner runner)
	{
		// Copies the main role's look onto a local role, plays the level-up animation with the
		// camera following two paths, then restores the room.
		var main_role = PluginMM.mainRole.GetMainRole ();
		var my_adata = main_role.Data.appear as RoleAppearData;
		var adata = _role_appear_data;
		var appear = _role_appear;
		// Prof 2 skips aligning the weapon to the effect and switching the role's weapon at the
		// hit.
		bool is_right = my_adata.prof == 2;
		RenderTexture old_rt = null;
		FullScreenPanel _anim_panel = null;

		if (is_ui) {
			// In UI mode the room renders into a full-screen panel, and hiding that panel calls
			// _OnAnimPanelHide.
			_is_play_up_level = true;
			GlobalAnim.Start ();
			old_rt = _room.UnsetImage (true);
			_anim_panel = new FullScreenPanel ();
			_anim_panel.Show ();
			_anim_panel.OnHideEvent += _OnAnimPanelHide;
			_room.SetImage (_anim_panel.raw_image);
		}

		string effect_name = my_adata.prof == 1 ? "PT1_080" : my_adata.prof == 2 ? "DS1_008a" : "DS1_008";
		string play_effect_name2 = "LD1_008";
		resource.BundleManager.GetBundle<resource.PrefabBundle>(effect_name, true);
		if (is_ui)
			resource.BundleManager.GetBundle<resource.PrefabBundle>(play_effect_name2, false);

		// Registered with Task.SetLeave; it resets the time scale and, in UI mode, puts the
		// camera, room image, role and weapon back in their idle state.
		Action callback = ()=>{
			Time.timeScale = 1;
			if (!is_ui)
				return;

			ResetRoomAnimations ();
			TransformUtils.AlignTo (_room_info.camera.transform, _room_info.pos_a1);
			_room.SetImage (_room_img);
			Task.DelayCall (null, 1000, () => { UnityEngine.Object.Destroy (old_rt); });
			adata.weaponid = -1;
			appear.StopCustomAnim ();
			appear.Notice (ObjNotice.ChangeAppear);
			appear.Visible = false;
			_item_appear.Visible = true;
			SetWeaponPos (my_adata.prof, true);
			_anim_panel.Hide ();
			_is_play_up_level = false;
			GlobalAnim.End ();
			UpdateUI ();
		};
		Task.SetLeave(callback);

		_room_info.t_hill.localEulerAngles = Vector3.zero;
		SetWeaponPos (my_adata.prof, false);
		ResetRoomAnimations ();
		TransformUtils.AlignTo (_room_info.camera.transform, _room_info.path_b1);

		var role_parent = _room_info.t_parent.FindChild ("role_container_" + my_adata.prof);
		_role_go.transform.SetParent (role_parent, false);

		// The copy is stripped of horse, shenbing and weapon so the role starts without them.
		TypeUtils.SimpleCopy (my_adata, adata);
		ObjUtils.ClearHorseData (adata);
		adata.hide_partical = false;
		adata.shenbing_id = 0;
		adata.weaponid = -1;
		appear.Visible = true;
		appear.Notice (ObjNotice.ChangeAppear);

		if (runner != null)
			yield return Task.Call (runner.ShowBlackScreen (false, 0.7f, true));

		var effect_trans = _room_info.t_base;
		var effect = SceneEffect.PlayPosEffect (effect_name, effect_trans.position, null);
		effect.transform.rotation = effect_trans.rotation;
		if (!is_right)
			Task.RunSubTask (TweenUtils.AlighToEffect (_item_go.transform, effect, "bone_weapon"));

		yield return 1000;

		var anim_info = obj.ObjAnimUtils.GetRoleCustomAnimInfo (adata, "set_loading_01");
		float start_time = Time.time;
		appear.PlayCustomAnim ("set_loading_01", obj.ObjAnimPlayMode.CrossFade, WrapMode.ClampForever);

		// The camera follows path_b1 until the animation's hit time, then path_b2 for the rest of
		// its length.
		Task.RunSubTask (TweenUtils.MoveAlongPath (_room_info.camera.transform, _room_info.path_b1, anim_info.hit));
		float hit_time = start_time + anim_info.hit;
		while (Time.time < hit_time)
			yield return null;

		Task.RunSubTask (TweenUtils.MoveAlongPath (_room_info.camera.transform, _room_info.path_b2, anim_info.length - anim_info.hit));
		// At the hit, the separate weapon hides and the role shows the new equip.
		if (!is_right) {
			_item_appear.Visible = false;
			adata.shenbing_id = equip_id;
			adata.is_using_shenbing = true;
			appear.Notice (ObjNotice.ChangeAppear);
		}

		// One second before the end, the panel effect plays and the time scale changes.
		float slow_time = start_time + anim_info.length - 1f;
		while (Time.time < slow_time)
			yield return null;

		if (is_ui)
			_anim_panel.PlayEffect (play_effect_name2, null, Vector2.zero, 5f, -5);

		yield return Task.Call (TweenUtils.ChangeTimeScale (0.1f, 2f, null));

		float end_time = start_time + anim_info.length;
		while (Time.time < end_time)
			yield return null;

		// Uses unscaled time so the wait ignores the time scale: 2 seconds in UI mode, 1 in a cut
		// scene.
		float wait_time = Time.unscaledTime + (is_ui ? 2 : 1);
		while (Time.unscaledTime < wait_time)
			yield return null;

		if (is_ui) {
			_anim_panel.PlayHide ();
			while (_anim_panel.IsShow)
				yield return null;
		}
		else {
			// A cut scene applies the new equip to the main role itself.
			my_adata.shenbing_id = equip_id;
			main_role.OnChangeAppearData ();
			yield return Task.Call (runner.ShowBlackScreen (true, 0.7f, true));
		}

		Time.timeScale = 1;
		effect.StopNow ();
	}

	void ResetRoomAnimations ()
	{
		if (_room_info.path_b1 != null)
			GameObjectUtils.ResetAnim (_room_info.path_b1.gameObject, false);
		if (_room_info.path_b2 != null)
			GameObjectUtils.ResetAnim (_room_info.path_b2.gameObject, false);
	}

#region test
	public IEnumerator PlayCutScene (scenario.TriggerRunner runner, GuiSceneRoom room)
	{
		// Refuses to run while a UI room exists, since both modes share the same room fields.
		if (_room != null) {
			Log.LogError ("invalid state");
			yield break;
		}

		InitRoom (false);
		BuildRoomInfo (room);
		// TermRoom is set as the leave callback to release the containers InitRoom(false) created.
		Task.SetLeave (TermRoom);

		var hv = PluginMM.role.model.role;
		// Uses the first base entry for the role's prof to pick the equip shown.
		var seb = ShenBingModel.FindBase (hv.prof, 1, true);
		int equip_id = seb.shenbing_equip_id;

		var ebase = DB.EquipBaseMap [equip_id];

		UpdateRoomWeapon (false, false, hv.prof, ebase);
		m_showRenameTipPanel = false;

		yield return Task.Call (_PlayUpLevel (false, equip_id, runner));
	}
#endregion

	/// <summary>
	/// Scene nodes and UI label for one element; cur_show_star is the last star count drawn, or -1
	/// before the first draw.
	/// </summary>
	class ElementInfo
	{
		public int id;
		public string title;
		public Transform root;
		public Transform center;
		public RectTransform ui_rt;
		public UnityEngine.UI.Text ui_txt;
		public int cur_show_star;
	}

	/// <summary>
	/// Scene nodes found once by BuildRoomInfo: camera poses a1/a2, paths b1/b2, the rotating hill,
	/// its weapon bone and the elements.
	/// </summary>
	class RoomInfo
	{
		public Transform root;
		public Camera camera;
		public Transform pos_a1;
		public Transform pos_a2;
		public Transform path_b1;
		public Transform path_b2;
		public Transform t_hill;
		public Transform t_parent;
		public Transform t_base;
		public List<ElementInfo> ele_list;
	}
}
