/*
 * Shows a talk panel for an NPC or the player, with a rendered upper-body model, a name, dialog
 * text, an optional reward list and up to three labelled buttons. Callers pass everything through
 * Dialog, which stores it as panel state, strips a one-digit face marker from the text, and then
 * shows or refreshes the panel. UpdateUI reads that state and picks a layout. The layout is either
 * a function list, an NPC or narration line, or a player line. Clicks are recorded in Clicked and
 * is_clicked_skip, which Dialog resets each time, so a caller can poll them for the current line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The two model rooms exist only between OnInit and OnTerm; UpdateUI and the appear methods use
/// them without null checks.
/// </summary>
internal class NpcTalkPanel : mygui2.MyPanel2 {
	TaskControl _task_ctrl;
	/// <summary>
	/// Null until a click; then either the string "clicked" or, for a function-list item, that
	/// item's bound data object.
	/// </summary>
	public object Clicked;
	public bool is_clicked_skip;
	public bool IsLock; // 锁住时不代点

	GuiAppearRoom _npc_room;
	GuiAppearRoom _player_room;

	entity.CharacterTask _task;
	string _dailog_content;
	int _face_id;
	List<object> _func_list;

	List<entity.EquipItem> _reward_equips;

	AutoPlayControl.TalkType _talk_type;

	entity.NpcBase _npc_base;
	ObjAppearData _npc_appear_data;

	/// <summary>
	/// Each Key is a button label and each Value runs on click; index 0 to 2 maps to btn_area_btn_0
	/// to btn_area_btn_2.
	/// </summary>
	List<KeyValuePair<string, Action>> _btn_callbacks = new List<KeyValuePair<string, Action>>();

    protected override void OnShow()
    {
		// The NPC voice plays only in scenes whose sort id is 1 and only when the NPC has a
		// positive voice id.
		if (_npc_base != null && _npc_base.voice_id > 0) {
			if (PluginMM.scene.model.scene_base.scene_sort_id == 1) {
				SoundManager.PlaySpeak(_npc_base.voice_id);
			}
		}

		UpdateUI ();
    }

    protected override void OnInit () {
		_npc_room = CustomRoom.CreateRoom<GuiAppearRoom> ("NPCModel");
		_npc_room.SetImage (FindChild<UnityEngine.UI.RawImage> ("Rimg_npc_show", false, true));
		_npc_room.ViewType = AppearViewType.UpHalf;
		_npc_room.RotateY = 0;

		_player_room = CustomRoom.CreateRoom<GuiAppearRoom> ("PlayerModel");
		_player_room.SetImage (FindChild<UnityEngine.UI.RawImage> ("Rimg_player_show", false, true));
		_player_room.ViewType = AppearViewType.UpHalf;
		_player_room.RotateY = 0;
    }

	protected override void OnChange (string id)
	{
	}

    protected override void OnTerm()
    {
		// Nulling after Destroy makes a second OnTerm call do nothing.
		if (_player_room != null) {
			_player_room.Destroy ();
			_player_room = null;
		}

		if (_npc_room != null) {
			_npc_room.Destroy ();
			_npc_room = null;
		}
    }

    protected override void OnClick(string id)
    {
		Log.LogInfo("dailog sender : {0}", id);

		// Matches by substring, so any id containing "func_item" or "skip_area" is caught before
		// the exact button ids are tested.
		if (id.IndexOf ("func_item") != -1)
		{
			Clicked = mygui_ext.GetData (_cur_sender);
		}
		else if (id.IndexOf ("skip_area") != -1)
		{
		    is_clicked_skip = true;
			Clicked = "clicked";
		}
		else if (id == "btn_area_btn_0") {
			onClickFuncBtn (0);
		} 
		else if (id == "btn_area_btn_1") {
			onClickFuncBtn (1);
		} 
		else if (id == "btn_area_btn_2") {
			onClickFuncBtn (2);
		}
		else {
			Clicked = "clicked";
		}

    }

    public override void OnCollectDepends(ResPack pack)
    {
    }

	private void onClickFuncBtn(int i) {
		// An index past the stored callbacks is ignored and leaves Clicked unchanged; with two
		// callbacks, i = 2 returns here.
		if (_btn_callbacks == null || _btn_callbacks.Count < (i + 1)) {
			return;
		}
		Clicked = "clicked";
		var kv = _btn_callbacks [i];
		kv.Value();
	}

	private void UpdateUI ()
	{
		// The layout is refreshed only while visible, so a hidden panel keeps its old widgets
		// until it is shown.
		if (!Visible) return;

		var go_player_dailog = FindChild ("player_dialog", false, true);
		var go_npc_dialog = FindChild ("npc_dialog", false, true);
		var go_reward_area = mygui_ext.FindChild (go_npc_dialog, "reward_area", false, true);

		// A function list takes priority over the talk type and returns early, so the button row
		// is not refreshed in this layout.
		if (_func_list != null) {
			go_npc_dialog.SetActive (true);
			go_player_dailog.SetActive (false);
			updateNpcAppear ();

			var go_func_list = mygui_ext.FindChild (go_npc_dialog, "func_list", false, true);
			go_func_list.SetActive (true);
			mygui_ext.FindChild (go_npc_dialog, "content_area", false, true).SetActive (false);

			var func_list = go_func_list.GetComponent<UnityEngine.UI.List> ();
			func_list.UpdateItems<object> (_func_list, SetFuncItemData, 0);
			return;
		}

		PluginMM.mainRole.GetMainRole ();

		if (_talk_type == AutoPlayControl.TalkType.ASide || _talk_type == AutoPlayControl.TalkType.Npc) {
			go_npc_dialog.SetActive (true);
			go_player_dailog.SetActive (false);
			updateNpcAppear ();

			var go_content = mygui_ext.FindChild (go_npc_dialog, "content_area", false, true);
			go_content.SetActive (true);
			mygui_ext.FindChild (go_npc_dialog, "func_list", false, true).SetActive (false);
			go_reward_area.SetActive (false);

			mygui_ext.SetText (mygui_ext.FindChild (go_content, "txt_npc_name", false, true), _npc_base.nick);
			mygui_ext.SetText (mygui_ext.FindChild (go_content, "txt_npc_content", false, true), _dailog_content);

			// Rewards are shown only for Npc talk with a non-null list; ASide talk always hides
			// the reward area.
			if (_talk_type == AutoPlayControl.TalkType.Npc && _reward_equips != null) {
				go_reward_area.SetActive (true);
				var reward_list = mygui_ext.FindChild<UnityEngine.UI.List> (go_content, "reward_list", false, true);
				reward_list.UpdateItems<entity.EquipItem> (_reward_equips, SetEquipItemData, 0);
			}
		}
		else if (_talk_type == AutoPlayControl.TalkType.Player) {
			go_npc_dialog.SetActive (false);
			go_player_dailog.SetActive (true);
			updateRoleAppear ();

			var go_content = mygui_ext.FindChild (go_player_dailog, "content_area", false, true);
			mygui_ext.SetText (mygui_ext.FindChild (go_content, "txt_player_name", false, true), PluginMM.role.model.role.nick);
			mygui_ext.SetText (mygui_ext.FindChild (go_content, "txt_player_content", false, true), _dailog_content);
		}
		else {
			Log.LogError ("unknown talk type : {0}", _talk_type);
		}

		UpdateNpcFuncBtnsUI (go_npc_dialog);
	}

	private void UpdateNpcFuncBtnsUI (GameObject go_npc_dailog)
	{
		// Missing callbacks give a null label, so with one callback only btn_area_btn_0 gets text.
		for(int i = 1; i <= 3; i++) {
			var go_func_btn = mygui_ext.FindChild (go_npc_dailog, "btn_area_btn_" + (i - 1), false, true);

			string btn_text = null;

			if (_btn_callbacks.Count >= i) {
				var kv = _btn_callbacks [i-1];
				btn_text = kv.Key;
			}

			mygui_ext.SetTextAndActive (go_func_btn, btn_text);
		}

	}

	private void SetEquipItemData (GameObject go_item, entity.EquipItem equip_item)
	{
		equip_ext.SetEquipBoxNoTips(go_item, equip_item.equip_id, equip_item.stack_num, 0, 2, true);
	}

	private void SetFuncItemData (GameObject go_item, object item_data) {
		mygui_ext.SetData(go_item, item_data);
		// Every item gets its data bound for OnClick, but only task items get a title.
		if (item_data is entity.CharacterTask) {
			var task = item_data as entity.CharacterTask;
			mygui_ext.SetText(go_item, task.task_base.title);
		}
	}

	public void updateNpcAppear()
	{
		// Horse and yueqi ids are zeroed on the appear object itself, which Dialog creates fresh
		// for each line.
		var avatar_data = _npc_appear_data as NvshenAppearData;
		if(avatar_data != null) {
			avatar_data.horse_id = 0;
			avatar_data.yueqi_id = 0;
		}
		_npc_room.SetAppearData (_npc_appear_data);

		_npc_room.SetCameraAdjust(0f, 0f, 12.5f);

		// Because Dialog resets _face_id to 0, a face notice is sent for every NPC line, with 0
		// when no marker was parsed.
		if (_face_id >= 0) {
			_npc_room.SendNotice(ObjNotice.OnPlayFace, _face_id);
		}
	}

	public void updateRoleAppear ()
	{
		var role = PluginMM.mainRole.GetMainRoleData ();

		var role_appear = role.appear as RoleAppearData;
		// Copying the chosen fields into a new object means the room never holds the main role's
		// own appear data; fields not copied stay at their defaults.
		var _role_appear_data = new RoleAppearData();
		_role_appear_data.avatar_id = role_appear.avatar_id;
		_role_appear_data.gender = role_appear.gender;
		_role_appear_data.prof = role_appear.prof;
		_role_appear_data.hair_color = role_appear.hair_color;
		_role_appear_data.hairstyle = role_appear.hairstyle;
		_role_appear_data.cloth_color = role_appear.cloth_color;
		_role_appear_data.wing_equip_id = role_appear.wing_equip_id;
		_role_appear_data.weaponid = role_appear.weaponid;
		_role_appear_data.partical_expire = role_appear.partical_expire;
		PluginMM.mainRole.GetMainRoleData ();
		_player_room.SetAppearData (_role_appear_data);

		_player_room.SetCameraAdjust(0f, 0f, -11.93f);

		if (_face_id > -1) {
			_player_room.SendNotice (ObjNotice.OnPlayFace, _face_id);
		}
	}

	/// <summary>
	/// 对话
	/// </summary>
	/// <param name="npc_base">npc base.</param>
	/// <param name="npc_dialog">对话内容</param>
	public void Dialog(entity.NpcBase npc_base, string npc_dialog, AutoPlayControl.TalkType talk_type, entity.CharacterTask task, List<object> func_list, List<entity.EquipItem> reward_list, List<KeyValuePair<string, Action>> btn_callbacks){
		_npc_base = npc_base;
		_task = task;
		_func_list = func_list;
		if (task != null && task.task_base != null) {
			if (task.task_base.task_sort_id == 3) {

				// When a list is passed, the extra item is added to the caller's own list.
				if(reward_list == null) reward_list = new List<entity.EquipItem>();
				var equip_item = new entity.EquipItem ();
				equip_item.equip_id = 21011601;
				// The count scales with role level; for example, level 30 and loop_exp_raidx 5
				// give 150.
				equip_item.stack_num = PluginMM.role.model.role.level * task.task_base.loop_exp_raidx;
				reward_list.Add (equip_item);
			}
		}
		_reward_equips = reward_list;

		_dailog_content = npc_dialog;
		_talk_type = talk_type;
		is_clicked_skip = false;
		Clicked = null;

		_face_id = 0;
		// A null argument clears the buttons, so a line without buttons shows none.
		if (btn_callbacks != null) _btn_callbacks = btn_callbacks; else _btn_callbacks.Clear();

		// Only the single character after the first '#' is read. For example, "Hi#3 there" sets
		// face 3 and leaves "Hi there". A non-digit, or '#' as the last character, throws and is
		// caught, which sets face 0.
		int face_index = _dailog_content.IndexOf ("#");
		if (face_index > -1) {
			try {
				_face_id = Convert.ToInt32(_dailog_content.Substring(face_index + 1, 1));
			} catch (Exception) {
				_face_id = 0;
			}
			_dailog_content = _dailog_content.Replace ("#" + _face_id, "");
		}

		_npc_appear_data = ObjUtils.CreateNpcAppearData(npc_base.id, false);

		// A hidden panel is shown rather than updated, since UpdateUI returns early while not
		// visible.
		if(!Visible) {
			Show ();
		} else {
			UpdateUI ();
		}
	}

	// 代点一下对话框 (对话协程离开时收尾): 同点对话框, 不按功能按钮; 对话已完, 收起对话框
	public void Click(int i)
	{
		Clicked = "clicked";
		PlayHide();
	}

	public bool IsMarryGiftDialog()
	{
		// This compares the text after the face marker has been removed, and it also needs a
		// reward list to be present.
		return _dailog_content == Lang.GetString ("marry_gift_dialog") && _reward_equips != null;
	}
}
