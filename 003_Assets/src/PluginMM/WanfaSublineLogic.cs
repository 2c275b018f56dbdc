using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using entity;

public class WanfaSublineLogic : mygui2.UILogic {
	/// <summary>
	/// Shared by every instance and cleared in OnHide. When rows are rebuilt, the row whose data is
	/// this same reference gets the Effect_ui_xx_23 highlight.
	/// </summary>
	public static ActiveSubBase sel_abase2;

	Button _btn_add;
	List _list;
	ScrollRect _sr;
	/// <summary>
	/// Set by UpdateUI_Subline before rows are built, so that GetStatus_Times, called for each row,
	/// returns null at once when no total count is left. UpdateUI_More never sets it, so that view
	/// reads whatever the last UpdateUI_Subline left, or false if it has not run.
	/// </summary>
	bool _has_total_remain;

	GameObject _btn_more;
	/// <summary>
	/// Picks the list shown: false gives the game type 1 list, and true gives the game type 11
	/// list. It is flipped by btn_more and can start as true from OnInit.
	/// </summary>
	bool _is_more;
	[MethodImpl(MethodImplOptions.NoInlining)]
	static bool IsEMengOpen()
	{
		// Gates the btn_more toggle and both HasSublineEMengEquip red-dot checks.
		return PluginMM.func_open.IsFuncOpen(131);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		_btn_add = FindChild<Button>("ctrl/title/btn_add");
		_sr = FindChild<ScrollRect>("ctrl/sr");
		_list = FindChild<List>("ctrl/sr/list");
		_btn_more = FindChild("ctrl/title/btn_more");
		_is_more = false;
		// Removed again in OnTerm. Counter changes refresh the red dot and the list while this
		// logic exists, and UpdateUI returns early while the panel is hidden.
		PluginMM.counter.model.CountersChangeEvent += OnCountersChange;
		int sub_game_id = 11;
		// A pending request for game id 11 opens the panel in the "more" view. Resetting
		// show_wanfa_game_id to 0 consumes the request, so later inits start in the normal view.
		if (PluginMM.wanfa.show_wanfa_game_id != sub_game_id)
			return;
		_is_more = true;
		PluginMM.wanfa.show_wanfa_game_id = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		PluginMM.counter.model.CountersChangeEvent -= OnCountersChange;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		UpdateUI(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
		sel_abase2 = null;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Row objects carry their ActiveSubBase through mygui_ext.SetData in UpdateItem_Normal and
		// UpdateItem_More. A null result means a title button was clicked, which is handled after
		// this block.
		ActiveSubBase abase2 = mygui_ext.FindData<ActiveSubBase>(_cur_sender);
		if (abase2 != null)
		{
			if (id == "btn_intro")
			{
				PluginMM.subline.ShowHelp(abase2);
				return;
			}
			if (id == "btn_result")
			{
				string baodi_notice = Lang.GetString("wanfa_subline_char_baodi_reward", abase2.baodi_reward_title);
				BaseMM.notice.ShowTip(baodi_notice);
				return;
			}
			// When checkBagSize(true) returns true, the click stops here, before any level or
			// count check.
			if (PluginMM.packageControl.model.checkBagSize(true))
				return;
			if (PluginMM.role.model.role.level < abase2.sub_active_open_level)
			{
				string notice = Lang.GetString("wanfa_subline_char_level_too_low", abase2.sub_active_open_level);
				BaseMM.notice.ShowTip(notice);
				return;
			}
			// The miaosha prompt needs three things: a total count for ActiveBase 1, a count on
			// the entry's own counter, and at least one miaosha_equip_id item. If any is missing,
			// the click goes straight to EnterConfirm; for example, total 3 with the counter
			// available but 0 items gives no_miaosha true.
			ActiveBase abase1 = DB.ActiveBaseMap[1];
			uint total_remain = PluginMM.counter.GetRemainTime(abase1.counter_id);
			bool sub_remain = PluginMM.counter.HasRemainTime(abase2.sub_counter_id);
			bool no_miaosha = total_remain == 0 || !sub_remain
				|| PluginMM.packageControl.model.GetEquipNumberByID(abase2.miaosha_equip_id, false) <= 0;
			if (no_miaosha)
			{
				EnterConfirm(abase2);
				return;
			}
			Log.LogInfo("秒杀确认");
			EquipBase miaosha_equip = DB.EquipBaseMap[abase2.miaosha_equip_id];
			// Yes uses one of the item from its package entry. No runs give_up_act, so declining
			// still leads to the normal EnterConfirm path.
			Action action = delegate () {
				ChItemPackage pkg0 = PluginMM.packageControl.model.GetItemByEquipid(abase2.miaosha_equip_id);
				PluginMM.packageControl.model.UseEquip(pkg0, 1, 0);
			};
			Action give_up_act = delegate () {
				EnterConfirm(abase2);
			};
			CommonMessagePanel.ShowYesNo("", Lang.GetString("wanfa_subline_char_give_up_miaosha", miaosha_equip.title, abase2.child_game_title), action, give_up_act);
			return;
		}
		if (id == "ctrl/title/btn_result")
		{
			PluginMM.subline.ShowByTimes();
		}
		else if (id == "ctrl/title/btn_more")
		{
			_is_more = !_is_more;
			UpdateUI(false);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void EnterConfirm(ActiveSubBase abase2)
	{
		// Entries whose game_type_id is not 1 open the team list with no count check.
		bool is_gcMap = abase2.game_type_id == 1;
		if (!is_gcMap)
		{
			PluginMM.team.ShowTeamList(0, abase2.id);
			return;
		}
		ActiveBase abase1 = DB.ActiveBaseMap[1];
		uint total_remain = PluginMM.counter.GetRemainTime(abase1.counter_id);
		bool count_remain = PluginMM.counter.HasRemainTime(abase2.sub_counter_id);
		// For type 1 the team list opens directly when both counts remain or when HasCounterEquip
		// holds. Otherwise a yes/no prompt appears, and only Yes opens it.
		if (total_remain > 0 && count_remain)
		{
			PluginMM.team.ShowTeamList(0, abase2.id);
			return;
		}
		if (PluginMM.team.HasCounterEquip(abase2))
		{
			PluginMM.team.ShowTeamList(0, abase2.id);
			return;
		}
		CommonMessagePanel.ShowYesNo("", Lang.GetString("wanfa_subline_char_sub_remain_not_enough"), delegate() {
			PluginMM.team.ShowTeamList(0, abase2.id);
		}, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnCountersChange()
	{
		// The red dot is updated first. UpdateUI(false) then refreshes the rows and keeps the
		// scroll position.
		UpdateRedDot();
		UpdateUI(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateUI(bool move_to_first)
	{
		// Nothing is built while hidden; OnShow calls UpdateUI(true), so the panel catches up when
		// shown.
		if (!Visible)
			return;
		bool eMengOpen = IsEMengOpen();
		base.SetActive("ctrl/title/btn_more", eMengOpen);
		if (eMengOpen)
		{
			string icon_more = "wanfa_level_down";
			if (_is_more) icon_more = "wanfa_level_up";
			string text_more = "wanfa_subline_char_none";
			if (_is_more) text_more = "wanfa_subline_char_back";
			mygui_ext.SetSprite(_btn_more, "icon", icon_more);
			mygui_ext.SetText(_btn_more, "text", Lang.GetString(text_more));
			string flag_name = "btn_emeng_flag";
			// The btn_more red dot appears only in the normal view. In the "more" view each row
			// shows its own btn_is_emeng_card instead.
			bool has_ememg_equip = !_is_more && SublineControl.HasSublineEMengEquip(true);
			if (has_ememg_equip)
				mygui2.UILogic.AddFlag(flag_name, mygui2.FlagType.RedDot, null, false, -27f, -31f);
			else
				mygui2.UILogic.RemoveFlag(flag_name);
		}
		int height;
		if (_is_more)
		{
			UpdateUI_More();
			height = 120;
		}
		else
		{
			UpdateUI_Subline();
			height = 120;
		}
		// Both views add the same 120 as extra bottom range to the scroll rect.
		_sr.SetExtraRange(new RectOffset(0, 0, 0, height));
		if (!move_to_first)
			return;
		// Only OnShow passes true. Toggles and counter changes leave the scroll where it was.
		_list.MoveToFirst(false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void SortList(List<ActiveSubBase> list)
	{
		int role_level = PluginMM.role.model.role.level;
		// Entries whose open level the role meets come first, highest level first, and locked
		// entries follow, lowest level first. At level 40 with open levels 20, 30, 50 and 60, the
		// order is 30, 20, 50, 60.
		list.Sort((a, b) => {
			bool a_ok = role_level >= a.sub_active_open_level;
			bool b_ok = role_level >= b.sub_active_open_level;
			if (a_ok && b_ok)
				return b.sub_active_open_level - a.sub_active_open_level;
			if (a_ok != b_ok)
			{
				if (a_ok)
					return -1;
				else
					return 1;
			}
			else
				return a.sub_active_open_level - b.sub_active_open_level;
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateUI_Subline()
	{
		ActiveBase abase1 = DB.ActiveBaseMap[1];
		uint total_remain = PluginMM.counter.GetRemainTime(abase1.counter_id);
		base.SetText("ctrl/title/btn_result/text", Lang.GetString("wanfa_subline_char_result_remain", total_remain));
		bool vip_ok = PluginMM.vip.IsVipFuncOpen(6);
		_btn_add.gameObject.SetActive(vip_ok);
		if (DoubleRewardUtils.IsGlobalOpen(1))
		{
			base.SetTextAndActive("ctrl/title/double_reward", Lang.GetString("wanfa_subline_char_double_reward"));
		}
		else
		{
			base.SetActive("ctrl/title/double_reward", false);
		}
		List<ActiveSubBase> list = PluginMM.subline.model.GetSublineList(false, 1);
		SortList(list);
		// This must be set before UpdateItems, because each UpdateItem_Normal call reaches
		// GetStatus_Times, which reads it.
		_has_total_remain = !(total_remain == 0);
		_list.UpdateItems(list, UpdateItem_Normal, 1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateItem_Normal(GameObject go, ActiveSubBase abase2)
	{
		mygui_ext.SetData(go, abase2);
		string go_name = "item_" + abase2.id;
		go.name = go_name;
		string ma = GetStatus(abase2);
		// A null status stays null, so btn_handle gets no text.
		if (ma != null)
			ma = "<color=red>" + ma + "</color>";
		string icon = "wanfa_subline_icon_" + abase2.id;
		string btn_text = abase2.child_game_title;
		bool level_ok = PluginMM.role.model.role.level >= abase2.sub_active_open_level;
		string dis_intro = abase2.rewards_intr;
		string recommanded_power = Lang.GetString("wanfa_subline_char_recommanded_power", abase2.suggest_fight_capacity);
		// The btn_result progress shows only when baodi_fail_times is above 0, baodi_counter_id is
		// non-zero and the role meets the open level.
		bool baodi_fail_ok = abase2.baodi_fail_times > 0;
		if (abase2.baodi_counter_id == 0)
			baodi_fail_ok = false;
		bool show_baodi = baodi_fail_ok && level_ok;
		mygui_ext.SetRawImage(go, "ctrl/icon", icon);
		mygui_ext.SetText(go, "child_game/text", btn_text);
		mygui_ext.SetText(go, "btn_handle/text", ma);
		mygui_ext.SetText(go, "recommanded_power/text", recommanded_power);
		mygui_ext.SetActive(go, "red_flag", true);
		mygui_ext.SetText(go, "dis_intro/text", dis_intro);
		mygui_ext.SetActive(go, "btn_result", show_baodi, true);
		if (show_baodi)
		{
			float baodi_progress = PluginMM.subline.model.GetBaoDiRate(abase2);
			Image baodi_bar = mygui_ext.FindChild<Image>(go, "btn_miaosha/baodi_bar/Image");
			baodi_bar.fillAmount = baodi_progress;
		}
		// btn_intro stays hidden in this view and is shown only by UpdateItem_More, so the
		// btn_intro click branch is reached only from the "more" view.
		mygui_ext.SetActive(go, "btn_intro", false, true);
		// Any effect on the row is cleared before the check below, so only the row matching
		// sel_abase2 keeps the highlight.
		ClearEffect(go);
		if (abase2 == sel_abase2)
		{
			PlayEffect("Effect_ui_xx_23", go, Vector2.zero, 0);
		}
		mygui_ext.SetActive(go, "btn_is_emeng_card", false, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	string GetStatus(ActiveSubBase abase2)
	{
		// Locked entries show only the level text, whatever their counts or items.
		bool level_ok = PluginMM.role.model.role.level >= abase2.sub_active_open_level;
		if (false == level_ok)
		{
			return Lang.GetString("wanfa_subline_char_level_too_low");
		}
		string ret = null;
		// Type 11 prefers the item count text and falls back to the remaining-count text, while
		// other types use the opposite order. The result is null when neither text applies.
		if (abase2.game_type_id == 11)
		{
			ret = GetStatus_Equip(abase2);
			if (ret == null)
				ret = GetStatus_Times(abase2);
		}
		else
		{
			ret = GetStatus_Times(abase2);
			if (ret == null)
				ret = GetStatus_Equip(abase2);
		}
		return ret;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	string GetStatus_Equip(ActiveSubBase abase2)
	{
		int equip_id = abase2.sub_counter_equip_id;
		int equip_count = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, true);
		// With no items this returns null so that GetStatus can try the other text.
		if (equip_count <= 0)
		{
			return null;
		}
		EquipBase equip = DB.EquipBaseMap[equip_id];
		return Lang.GetString("wanfa_subline_char_equip_count", equip.title, equip_count);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	string GetStatus_Times(ActiveSubBase abase2)
	{
		if (!_has_total_remain)
		{
			return null;
		}
		PackCounters.counter counter = PluginMM.counter.GetCounter(abase2.sub_counter_id);
		if (counter == null)
		{
			return null;
		}
		// The remaining count is now_storeup_count minus count; for example, 5 stored and 2 used
		// shows 3.
		uint max_remain = counter.now_storeup_count - counter.count;
		if (max_remain == 0)
		{
			return null;
		}
		return Lang.GetString("wanfa_subline_char_remain", max_remain);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateRedDot()
	{
		bool need_show = false;
		TeamModel tm = PluginMM.team.model;
		GameInfo gi = tm.GetGameInfo(1);
		// Missing game info for id 1 counts as not enterable, which skips the entry scan.
		bool can_enter = gi == null ? false : gi.can_entry;
		if (can_enter)
		{
			List<ActiveSubBase> list = PluginMM.subline.model.GetSublineList(true, 1);
			foreach (var s in list)
			{
				// The first entry that IsCanEntry accepts is enough to show the flag, so the loop
				// stops there.
				if (PluginMM.team.IsCanEntry(0, s.id, false))
				{
					need_show = true;
					break;
				}
			}
		}
		// This is checked only when no enterable entry was found, so either condition alone lights
		// the flag.
		if (!need_show && IsEMengOpen())
		{
			need_show = SublineControl.HasSublineEMengEquip(true);
		}
		// The left flag is set or cleared on every call, so it follows the latest counters.
		WanfaMainPanel.AddLeftFlags("WanfaSubline", need_show);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateUI_More()
	{
		// These lines override what UpdateUI_Subline set on the title: the none text, a hidden add
		// button and a hidden double reward label.
		base.SetText("ctrl/title/btn_result/text", Lang.GetString("wanfa_subline_char_none"));
		((UnityEngine.Component)_btn_add).gameObject.SetActive(false);
		base.SetActive("ctrl/title/double_reward", false);
		// The game type 11 list is built with the same sort rules as the normal list.
		List<ActiveSubBase> list = PluginMM.subline.model.GetSublineList(false, 11);
		SortList(list);
		_list.UpdateItems(list, UpdateItem_More, 1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateItem_More(GameObject go, ActiveSubBase abase2)
	{
		mygui_ext.SetData(go, abase2);
		string go_name = "item_" + abase2.id;
		go.name = go_name;
		string icon = "wanfa_subline_icon_" + abase2.id;
		string btn_text = abase2.child_game_title;
		string ma = GetStatus(abase2);
		if (ma != null)
			ma = "<color=red>" + ma + "</color>";
		string dis_intro = abase2.sub_active_desc;
		string recommanded_power = Lang.GetString("wanfa_subline_char_recommanded_power", abase2.suggest_fight_capacity);
		mygui_ext.SetRawImage(go, "ctrl/icon", icon);
		mygui_ext.SetText(go, "child_game/text", btn_text);
		mygui_ext.SetText(go, "btn_handle/text", ma);
		mygui_ext.SetText(go, "recommanded_power/text", recommanded_power);
		// red_flag and btn_result are hidden and btn_intro is shown, the reverse of
		// UpdateItem_Normal.
		mygui_ext.SetActive(go, "red_flag", false);
		mygui_ext.SetText(go, "dis_intro/text", dis_intro);
		mygui_ext.SetActive(go, "btn_result", false);
		mygui_ext.SetActive(go, "btn_intro", true, true);
		ClearEffect(go);
		if (abase2 == sel_abase2)
		{
			PlayEffect("Effect_ui_xx_23", go, Vector2.zero, 0);
		}
		// The per-entry overload decides whether this row shows btn_is_emeng_card.
		bool has_emeng_equip = SublineControl.HasSublineEMengEquip(abase2, true);
		mygui_ext.SetActive(go, "btn_is_emeng_card", has_emeng_equip, true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SelectSubline(int room_id)
	{
		// This does nothing while the panel is hidden or in the "more" view. Otherwise it scrolls
		// to the row for DB.ActiveSubBaseMap[room_id] and leaves sel_abase2 unchanged.
		bool isOK = Visible;
		if (!isOK)
		{
			return;
		}
		isOK = _is_more;
		if (isOK)
		{
			return;
		}
		ActiveSubBase abase2 = DB.ActiveSubBaseMap[room_id];
		_list.MoveToItem(abase2, false, false);
	}
}
