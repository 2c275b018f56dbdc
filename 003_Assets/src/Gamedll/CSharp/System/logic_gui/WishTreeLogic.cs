/*
 * Drives the wish tree panel: a countdown, a grid of wishable items, a reward button and a list of
 * wish slots, all drawn from _ctrl.model.wish_tree_data. Showing the panel asks the server for
 * fresh data and redraws at once; the model's WishTreeInfoUpEvent redraws again, and
 * WishingOKEvent plays an item-flies-to-slot animation before redrawing. Wishing mode is not
 * stored in a field but is the visibility of the wishing_txt objects, which StartWishing,
 * CancelWishing and isWishing share. The slot list is drawn by a coroutine that also animates the
 * countdown bar of the next slot to open and requests new data when that slot's online time runs
 * out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;
using UnityEngine.UI;
using UIList = UnityEngine.UI.List;

// 许愿树
class WishTreeLogic : mygui2.UILogic
{
	WishTreeControl _ctrl;
	/// <summary>
	/// Tab id of the slot whose online-time countdown is shown; 0 or less means none. It is reset
	/// on show, set in IEmUpdateWishedEquipsUI and read by SetWishedItemData.
	/// </summary>
	int _next_open_tab_id;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		// These subscriptions are removed in OnTerm; both lists must stay in step or a handler
		// stays attached to the model after the panel is gone.
		_ctrl.model.WishTreeInfoUpEvent += WishTreeInfoUpEvent;
		_ctrl.model.WishingOKEvent += WishingOKEvent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		_next_open_tab_id = 0;
		// UpdateUI runs before the reply with whatever data the model already holds; if that is
		// null the main root is hidden until WishTreeInfoUpEvent redraws.
		_ctrl.model.SendGetWishTreeInfo();
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void WishTreeInfoUpEvent()
	{
		UpdateUI();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnHide()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnTerm()
	{
		_ctrl.model.WishTreeInfoUpEvent -= WishTreeInfoUpEvent;
		_ctrl.model.WishingOKEvent -= WishingOKEvent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		// Grid cells are named "wish_item_" plus a 1-based index by UpdateUI, so a prefix match
		// catches every cell.
		if (id.IndexOf("wish_item_") == 0)
		{
			EquipItem equip_item = mygui_ext.GetData(_cur_sender) as EquipItem;

			// In wishing mode the item goes straight to the slot found by
			// FindEnWishingTabId(false); otherwise a tips panel opens and only its confirm sends
			// the wish, aborting when no slot id above 0 is found.
			if (isWishing())
			{
				int next_open_tab_id = _ctrl.FindEnWishingTabId(false);
				_ctrl.model.SendWishing(next_open_tab_id, equip_item.equip_id);
			}
			else
			{
				EquipBase equip_base = DB.EquipBaseMap[equip_item.equip_id];
				DaojuTipsPanel.Show(equip_base, Lang.GetString("wish_tree_wish"), (param) =>
				{
					int next_open_tab_id = _ctrl.FindEnWishingTabId(true);
					if (next_open_tab_id <= 0)
					{
						return;
					}
					_ctrl.model.SendWishing(next_open_tab_id, equip_base.id);
				});
			}

			return;
		}

		if (id == null)
		{
			return;
		}

		if (id == "fetch_reward")
		{
			_ctrl.model.SendFetchReward();
			return;
		}

		if (id == "close")
		{
			CancelWishing();
			return;
		}

		// "icon_2" is the slot icon; SetWishedItemData stores a string on it that selects the
		// action here, and a null value, set for finished activities, makes the click do nothing.
		if (id == "icon_2")
		{
			object data = mygui_ext.GetData(_cur_sender);
			if (data == null)
			{
				return;
			}

			string btn_name = System.Convert.ToString(data);
			if (btn_name == "wish_lock")
			{
				BaseMM.notice.ShowTip(Lang.GetString("yqzn16"), false, false);
			}
			else if (btn_name == "goto_wish")
			{
				// The slot's WishingTreeInfo is read from the icon's parent object, not from the
				// icon, whose data holds the action string.
				StartWishing(mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as WishingTreeInfo);
			}
			else if (btn_name == "wish_del_btn")
			{
				WishingTreeInfo wish_tree_info = mygui_ext.GetData(_cur_sender.transform.parent.gameObject) as WishingTreeInfo;
				EquipBase equip_base = DB.EquipBaseMap[wish_tree_info.equip_id];
				DaojuTipsPanel.Show(equip_base, Lang.GetString("wish_tree_send_out"), (param) =>
				{
					_ctrl.model.SendWishDel(wish_tree_info.tab_id);
				});
			}

			return;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void WishingOKEvent(int equip_id, int tab_id)
	{
		// When the panel is hidden, no animation coroutine is started.
		if (Visible == false)
		{
			return;
		}

		StartTask("play_equip_item_fly", PlayEquipItemFly(equip_id, tab_id));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator PlayEquipItemFly(int equip_id, int tab_id)
	{
		// The grid cell is the equip's index in wish_equips plus 1, and the target is list item
		// tab_id - 1; e.g. index 2 and tab 1 give "wish_item_3" flying to list item 0.
		int index = _ctrl.model.wish_tree_data.wish_equips.FindIndex((x) => x.equip_id == equip_id);
		GameObject go_item = FindChild("wish_tree_main/wish_content/wish_item_" + (index + 1));
		GameObject go_target = FindChild<UIList>("wish_tree_btn_list").GetItem(tab_id - 1);

		Vector3 pos_a = go_item.transform.position;
		// The start position is saved so the cell can be put back after the tween has moved it
		// onto the slot.
		Vector3 pos_origin = new Vector3(pos_a.x, pos_a.y, pos_a.z);

		// 播放飞行动画
		Task.RunSubTask(TweenUtils.EffectMovePos(go_item.transform, go_item.transform.position, go_target.transform.position, 0.7f, false, null));
		// This wait matches the 0.7 tween duration, so the redraw happens after the flight ends.
		yield return 700;

		// When no enabled slot is left, wishing mode ends.
		if (_ctrl.FindEnWishingTabId(false) <= 0)
		{
			CancelWishing();
		}

		UpdateUI(false);
		go_item.transform.position = pos_origin;
	}

	// 更新界面
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void UpdateUI(bool is_show = false)
	{
		if (Visible == false)
		{
			return;
		}

		GameObject go_root = FindChild("wish_tree_main");
		WishTreeModel.WishTreeData wish_tree_data = _ctrl.model.wish_tree_data;

		if (wish_tree_data == null)
		{
			mygui_ext.SetActiveIfNeed(go_root, false);
			return;
		}

		mygui_ext.SetActiveIfNeed(go_root, true);

		GameObject countdown = mygui_ext.FindChild(go_root, "countdown");
		countdown.SetActive(true);
		// The threshold is 4 days (345600 s). At or above it whole days are shown by integer
		// division, e.g. 475200 s left gives 475200 / 86400 = 5. Below it a dynamic text refreshed
		// every 0.5 is used.
		if (wish_tree_data.act_etime - TimeUtils.GetServerTimeSec() >= 4 * (3600 * 24))
		{
			mygui_ext.SetText(countdown, string.Format("{0}{1}", (wish_tree_data.act_etime - TimeUtils.GetServerTimeSec()) / (3600 * 24 /* 1 day */), Lang.GetString("day")));
		}
		else
		{
			mygui_ext.SetDynText(mygui_ext.FindChild<Text>(countdown, "text"), GetTimeoutText, wish_tree_data, 0.5f);
		}

		if (is_show)
		{
			mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_1"), false);
			mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_2"), false);
			mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_0"), false);
		}

		GameObject wish_reward_btn = mygui_ext.FindChild(go_root, "fetch_reward");
		// award_state 0 hides the button; 2 shows "fetched" and disables it; any other value shows
		// "unfetched" and leaves it clickable.
		mygui_ext.SetActiveIfNeed(wish_reward_btn, wish_tree_data.award_state != 0);
		mygui_ext.SetText(wish_reward_btn, Lang.GetString((wish_tree_data.award_state == 2) ? "fetched" : "unfetched"));
		wish_reward_btn.GetComponent<Button>().interactable = wish_tree_data.award_state != 2;

		GameObject go_content = mygui_ext.FindChild(go_root, "wish_content");
		// All cells are hidden first and only those matched to wish_equips come back, so cells
		// beyond the list stay hidden.
		mygui_ext.SetChildsActive(go_content, false);

		int server_time_sec = TimeUtils.GetServerTimeSec();
		int index = 0;
		foreach (EquipItem equip_item in wish_tree_data.wish_equips)
		{
			GameObject go_item = mygui_ext.FindChild(go_content, "wish_item_" + (++index));
			if (go_item == null)
			{
				continue;
			}

			bool is_active = true;
			// While the activity runs and award_state is not 1, an equip already placed in a slot
			// is hidden from the grid.
			if (wish_tree_data.award_state != 1
				&& wish_tree_data.act_etime > server_time_sec
				&& wish_tree_data.wish_tree_info_list.FindIndex((x) => x.equip_id == equip_item.equip_id) >= 0)
			{
				is_active = false;
			}

			equip_ext.SetEquipBoxNoTips(go_item, equip_item.equip_id, equip_item.stack_num, 0, 2, true);
			mygui_ext.SetData(go_item, equip_item);
			mygui_ext.SetActiveIfNeed(go_item, is_active);
		}

		GameObject wish_max_tip = mygui_ext.FindChild(go_root, "max_tip");
		mygui_ext.SetText(mygui_ext.FindChild(wish_max_tip, "progress_txt"), Lang.GetString((wish_tree_data.award_state == 0) ? "wish_progress_100" : "wish_tree_tips7"));
		// After the end time with award_state 0, the progress text is replaced by the "over" text.
		if (wish_tree_data.act_etime <= server_time_sec && wish_tree_data.award_state == 0)
		{
			mygui_ext.SetText(mygui_ext.FindChild(wish_max_tip, "progress_txt"), Lang.GetString("all_is_over"));
		}

		StartTask("list_update", IEmUpdateWishedEquipsUI(go_root));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static string GetTimeoutText(object text, object data)
	{
		WishTreeModel.WishTreeData wish_tree_data = data as WishTreeModel.WishTreeData;
		int fin_time = wish_tree_data.act_etime - TimeUtils.GetServerTimeSec();
		return (fin_time > 0 ? TimeUtils.Format_Time_By_Seconds(fin_time, true) : Lang.GetString("all_is_over"));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	IEnumerator IEmUpdateWishedEquipsUI(GameObject go_content)
	{
		WishTreeModel.WishTreeData wish_tree_data = _ctrl.model.wish_tree_data;
		List<WishingTreeInfo> wish_tree_info_list = wish_tree_data.wish_tree_info_list;
		// This is set before UpdateWishedEquipsUI so SetWishedItemData sees the new next slot.
		_next_open_tab_id = _ctrl.GetNextOpenTabId();
		UIList list = mygui_ext.FindChild<UIList>(go_content, "dynamic_list");

		UpdateWishedEquipsUI(go_content);

		if (_next_open_tab_id <= 0)
		{
			yield break;
		}

		WishingTreeInfo wish_tree_info = wish_tree_data.wish_tree_info_dic[_next_open_tab_id];
		// The slot's position in wish_tree_info_list is used as the list item index, which matches
		// the unfiltered list drawn while the activity runs.
		GameObject go_item = list.GetItem(wish_tree_info_list.IndexOf(wish_tree_info));
		GameObject go_bar = mygui_ext.FindChild(go_item, "bar");

		int fain_time = 0;
		do
		{
			yield return 1500;
			int server_time_sec = TimeUtils.GetServerTimeSec();
			// Remaining = need_online - (online + seconds since online_uptime); e.g. need 3600,
			// online 1000, 200 s later gives 2400 and a fill of 2400/3600, about 0.67.
			fain_time = wish_tree_info.need_online - (wish_tree_info.online + (server_time_sec - wish_tree_data.online_uptime));
			go_bar.GetComponent<Image>().fillAmount = (float)fain_time / (float)wish_tree_info.need_online;
		}
		while (fain_time > 0);

		// Once the time is used up, fresh data is requested, and its event triggers a full redraw.
		_ctrl.model.SendGetWishTreeInfo();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateWishedEquipsUI(GameObject go_content)
	{
		WishTreeModel.WishTreeData wish_tree_data = _ctrl.model.wish_tree_data;
		int server_time_sec = TimeUtils.GetServerTimeSec();
		UIList list = mygui_ext.FindChild<UIList>(go_content, "dynamic_list");

		// If the activity ended and award_state is 0, the list is emptied.
		if (wish_tree_data.act_etime <= server_time_sec && wish_tree_data.award_state == 0)
		{
			list.UpdateItems(new List<WishingTreeInfo>(), SetWishedItemData, 0);
			return;
		}

		// This is the same in-progress test as in SetWishedItemData: while running, every slot is
		// shown including empty ones; otherwise only slots holding an equip.
		bool award_state = wish_tree_data.award_state != 1 && wish_tree_data.act_etime > server_time_sec;
		if (award_state == true)
		{
			list.UpdateItems(wish_tree_data.wish_tree_info_list, SetWishedItemData, 0);
		}
		else
		{
			list.UpdateItems(wish_tree_data.wish_tree_info_list.FindAll((x) => x.equip_id > 0), SetWishedItemData, 0);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void SetWishedItemData(GameObject go_item, WishingTreeInfo wish_tree_info)
	{
		mygui_ext.SetData(go_item, wish_tree_info);

		GameObject icon = mygui_ext.FindChild(go_item, "icon_2");
		GameObject bar = mygui_ext.FindChild(go_item, "bar");
		GameObject e = mygui_ext.FindChild(go_item, "text");
		GameObject lock_icon = mygui_ext.FindChild(icon, "lock");
		GameObject add_icon = mygui_ext.FindChild(icon, "add");
		GameObject effect = mygui_ext.FindChild(icon, "effect_ky");

		int server_time_sec = TimeUtils.GetServerTimeSec();
		WishTreeModel.WishTreeData wish_tree_data = _ctrl.model.wish_tree_data;

		// The lock icon and icon data are reset first so state from an earlier draw of the same
		// item does not carry over.
		mygui_ext.SetActiveIfNeed(lock_icon, false);
		mygui_ext.SetData(icon, null);

		bool in_progress = wish_tree_data.award_state != 1 && wish_tree_data.act_etime > server_time_sec;
		// If the activity is not running, the slot only shows its equip and its icon keeps null
		// data, so clicks are ignored.
		if (in_progress == false)
		{
			mygui_ext.SetActiveIfNeed(bar, false);
			mygui_ext.SetActiveIfNeed(e, false);
			equip_ext.SetEquipBoxUI(icon, wish_tree_info.equip_id, wish_tree_info.equip_num, 0, 2, true, false, true, -1);
			return;
		}

		// A slot is closed if open_time is 0 or less or still in the future. The next slot to open
		// shows bar and countdown, and other closed slots show the lock; both answer clicks with
		// the lock tip.
		bool not_open = wish_tree_info.open_time <= 0 || server_time_sec < wish_tree_info.open_time;
		if (not_open)
		{
			if (_next_open_tab_id == wish_tree_info.tab_id)
			{
				mygui_ext.SetActiveIfNeed(bar, true);
				mygui_ext.SetActiveIfNeed(e, true);
				equip_ext.SetEquipBoxNoTips(icon, 0, 0, 0, 2, true);
				int fain_time = wish_tree_info.need_online - (wish_tree_info.online + (server_time_sec - wish_tree_data.online_uptime));
				bar.GetComponent<Image>().fillAmount = (float)fain_time / (float)wish_tree_info.need_online;
				mygui_ext.SetDynText(e.GetComponent<Text>(), GetTimeoutText2, wish_tree_info, 0.5f);
				mygui_ext.SetData(icon, "wish_lock");
			}
			else
			{
				equip_ext.SetEquipBoxNoTips(icon, 0, 0, 0, 2, true);
				mygui_ext.SetActiveIfNeed(bar, false);
				mygui_ext.SetActiveIfNeed(e, false);
				mygui_ext.SetActiveIfNeed(lock_icon, true);
				mygui_ext.SetActiveIfNeed(effect, false);
				mygui_ext.SetData(icon, "wish_lock");
			}
			return;
		}

		mygui_ext.SetActiveIfNeed(bar, false);
		mygui_ext.SetActiveIfNeed(e, false);
		// An open empty slot shows the add icon and enters wishing mode on click; a filled slot
		// offers removing its wish.
		if (wish_tree_info.equip_id <= 0)
		{
			equip_ext.SetEquipBoxNoTips(icon, 0, 0, 0, 2, true);
			mygui_ext.SetData(icon, "goto_wish");
			mygui_ext.SetActiveIfNeed(effect, false);
			mygui_ext.SetActiveIfNeed(add_icon, true);
		}
		else
		{
			equip_ext.SetEquipBoxNoTips(icon, wish_tree_info.equip_id, wish_tree_info.equip_num, 0, 2, true);
			mygui_ext.SetData(icon, "wish_del_btn");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static string GetTimeoutText2(object text, object data)
	{
		WishingTreeInfo wish_tree_info = data as WishingTreeInfo;
		// Being static, this reads the model through PluginMM.wish_tree rather than _ctrl, using
		// the same remaining-time formula as the coroutine.
		WishTreeModel.WishTreeData wish_tree_data = PluginMM.wish_tree.model.wish_tree_data;
		int server_time_sec = TimeUtils.GetServerTimeSec();
		int fin_time = wish_tree_info.need_online - (wish_tree_info.online + (server_time_sec - wish_tree_data.online_uptime));
		string ret;
		if (fin_time > 0)
		{
			ret = TimeUtils.Format_Time_By_Seconds(fin_time, false);
		}
		else
		{
			ret = "all_is_over";
		}
		return ret;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void StartWishing(WishingTreeInfo wish_tree_info)
	{
		GameObject go_root = FindChild("wish_tree_main");

		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_1"), true);
		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_2"), true);
		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_0"), true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void CancelWishing()
	{
		GameObject go_root = FindChild("wish_tree_main");

		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_1"), false);
		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_2"), false);
		mygui_ext.SetActiveIfNeed(mygui_ext.FindChild(go_root, "wishing_txt_0"), false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	bool isWishing()
	{
		GameObject go_txt = FindChild("wish_tree_main/wishing_txt_1");

		return ugui_ext.IsActive(go_txt);
	}
}
