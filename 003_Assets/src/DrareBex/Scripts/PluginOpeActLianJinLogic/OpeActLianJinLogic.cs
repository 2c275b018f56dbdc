/*
 * Drives an activity panel where the player picks a reward entry from a menu, sees the items that
 * entry needs and its reward pool, and sends single or tenfold join requests. Model events from
 * the shared activity control and the package model all lead to UpdateUI. UpdateUI rebuilds the
 * header, the menu list, and the selected entry's need list, reward list and buttons. A join
 * result for the entry just joined shows its rewards right away, unless that entry's pool has 4 or
 * 6 items. In that case a coroutine first cycles a highlight over the pool, and _is_play_pmd holds
 * off refreshes so the list is not rebuilt while the animation runs.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using mygui2;
using PackOpeActivity;
using UI_List = UnityEngine.UI.List;

/// <summary>
/// 全服连击
/// </summary>
partial class OpeActLianJinLogic : UILogic
{
	/// <summary>
	/// Shared activity control; its model holds activity bases and per-item player state, sends
	/// joins and raises the events subscribed in OnInit.
	/// </summary>
	OpeActivityCommControl _ope_act_comm_ctrl;
	/// <summary>
	/// Menu entry for the shown activity; its id keys ope_act_bases_dic, and OnChange indexes that
	/// dictionary without checking the key first.
	/// </summary>
	public OpeActivityMenu cur_opeinfo;

	List<SimpleEffect> _en_fetch_effects = null;

	/// <summary>
	/// Set when a join is sent; OpeActJoinFinishEvent compares it with the result's item id to
	/// choose between animation and a plain reward panel.
	/// </summary>
	int _now_join_act_item_id = 0;	// 当前加入的活动项ID

	/// <summary>
	/// True from the start of _PlayRewardEffect until its leave callback; while set, the refresh
	/// handlers skip UpdateUI.
	/// </summary>
	bool _is_play_pmd = false;		// 是否在播放pmd

	/// <summary>
	/// Kept symmetric with OnTerm, which removes exactly these four handlers.
	/// </summary>
	protected override void OnInit()
	{
		_ope_act_comm_ctrl.model.ChOpeActivityUpEvent += ChOpeActivityUpEvent;
		_ope_act_comm_ctrl.model.OpeActJoinFinishEvent += OpeActJoinFinishEvent;
		_ope_act_comm_ctrl.model.OpeActLangPackUpEvent += OpeActLangPackUpEvent;
		PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
	}

	protected override void OnTerm()
	{
		_ope_act_comm_ctrl.model.ChOpeActivityUpEvent -= ChOpeActivityUpEvent;
		_ope_act_comm_ctrl.model.OpeActJoinFinishEvent -= OpeActJoinFinishEvent;
		_ope_act_comm_ctrl.model.OpeActLangPackUpEvent -= OpeActLangPackUpEvent;
		PluginMM.packageControl.model.OnPackageItemUpdate -= OnPackageItemUpdate;
	}

	/// <summary>
	/// Clearing both fields on show means a join result arriving now is shown through the plain
	/// reward panel, unless its item id is 0.
	/// </summary>
	protected override void OnShow()
	{
		_now_join_act_item_id = 0;
		_is_play_pmd = false;

		UpdateUI(true);
	}
	protected override void OnHide()
	{
	}

	protected override void OnClick(string id)
	{
		// Both join buttons share one path; only the count sent differs, 10 or 1.
		if(id == "Button_join" || id == "Button_10join")
		{
			// A true result from checkBagSize(true) ends the click without joining.
			if(PluginMM.packageControl.model.checkBagSize(true))
			{
				return;
			}

			entity.OpeActivityItem act_item_base = GetSelActItem();

			// Needs a selected entry and a player-state entry for it; the indexer throws if the
			// key is absent.
			PackOpeActivity.ChOpeActivityItem oaict = _ope_act_comm_ctrl.model.ch_act_items_dic[act_item_base.id];

			int en_join_times = _ope_act_comm_ctrl.GetEnJoinTimes(act_item_base.id);
			int equip_id = 0;
			// Joins when times remain or the entry is not a MaiZeng exchange; otherwise opens the
			// shop tip for the equip id that IsMaiZengExhAct gives back through its out parameter.
			if(en_join_times > 0 || !_ope_act_comm_ctrl.model.IsMaiZengExhAct(act_item_base, out equip_id))
			{
				_now_join_act_item_id = oaict.activity_item_id;
				_ope_act_comm_ctrl.model.SendJoin(act_item_base.activity_id, oaict.activity_item_id, id == "Button_10join" ? 10 : 1);
				// Clears every highlight in the pool so a following animation starts from a blank
				// list.
				HideAllMask();
			}
			else
			{
				EquipBase eqb = DB.EquipBaseMap[equip_id];
				PluginMM.shop.model.GoActiveShopTip(equip_id);
			}
			return;
		}

		if(id != "Group/head_info")
		{
			return;
		}

		// For the header, finds which link in its text lies under the pointer; only hits beginning
		// with "url" go on.
		string url = _cur_sender.GetComponentInChildren<Text>().TestHit(_cur_event_data.pointerEventData);
		if(string.IsNullOrEmpty(url) || !url.StartsWith("url"))
		{
			return;
		}
		Dictionary<string, string> dic = TextParser.ParseUrl(url);
		// Takes the "url" value from the parsed link and drops values of two characters or fewer.
		// A value not starting with "top" is prefixed, so "12345" opens "?busiuid=12345".
		url = Convert.ToString(StringDictUtils.GetString(dic, "url", null));
		if(string.IsNullOrEmpty(url) || url.Length <= 2)
		{
			return;
		}
		if(!url.StartsWith("top"))
		{
			url = "?busiuid=" + url;
		}

		Application.OpenURL(url);
	}

	protected override void OnChange(string id)
	{
		// Only "update_type_0" is handled, and it rebuilds just the selected entry's area, not the
		// header or menu.
		if(id != "update_type_0")
		{
			return;
		}

		entity.OpeActivity activity = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];
		UpdateActItemUI(activity);
	}

	/// <summary>
	/// All four refresh handlers wait while the animation plays, so a bag or state update
	/// mid-animation cannot rebuild reward_list under it.
	/// </summary>
	void OpeActivityBaseUpEvent()
	{
		if(!_is_play_pmd)
		{
			UpdateUI();
		}
	}

	void OpeActLangPackUpEvent()
	{
		if(!_is_play_pmd)
		{
			UpdateUI();
		}
	}

	void ChOpeActivityUpEvent()
	{
		if(!_is_play_pmd)
		{
			UpdateUI();
		}
	}

	void OnPackageItemUpdate()
	{
		if(!_is_play_pmd)
		{
			UpdateUI();
		}
	}

	/// <summary>
	/// 加入完成事件
	/// </summary>
	/// <param name="data">Data.</param>
	void OpeActJoinFinishEvent(PackOpeActivity.B2C_OPE_ACTIVITY_JOIN_ACTIVITY data)
	{
		// Converted first because every branch below displays these rewards.
		List<EquipItem> reward_equips = EquipUtils.EquipsHtArr2EquipItems(data.rand_rewarded_equips);
		// A result that comes while the panel is hidden, or for another entry, skips animation and
		// opens the reward panel only when something was won.
		if(!Visible || _now_join_act_item_id != data.activity_item_id)
		{
			if(reward_equips.Count > 0)
			{
				CommonRewardPanel.ShowRewardPanel(Lang.GetString("pub_reward_title"), reward_equips, Lang.GetString("get_reward"), Lang.GetString("pub_close"), true, null, true);
			}
			return;
		}

		entity.OpeActivityItem act_item_base = _ope_act_comm_ctrl.model.GetOpeActItemById(_now_join_act_item_id);
		int max_len = act_item_base.c__reward_equips.Count;
		// Only pools of 4 or 6 items animate, matching the index tables in _PlayRewardEffect;
		// other sizes go straight to the panel, even when empty.
		bool is_rand = max_len == 4 || max_len == 6;
		if(is_rand)
		{
			StartTask("pmd_rand_reward", _PlayRewardEffect(act_item_base.c__reward_equips, reward_equips));
		}
		else
		{
			CommonRewardPanel.ShowRewardPanel(Lang.GetString("pub_reward_title"), reward_equips, Lang.GetString("get_reward"), Lang.GetString("pub_close"), true, null, true);
		}
	}

	/// <summary>
	/// 更新界面数据
	/// </summary>
	private void UpdateUI(bool is_onshow = false)
	{
		if(!Visible)
		{
			return;
		}

		// Without an activity base, the header and info groups are hidden. Otherwise all children
		// are shown again and parts update in order: header, then menu (which may select the first
		// entry), then the item area that reads that selection.
		if(!_ope_act_comm_ctrl.model.ope_act_bases_dic.ContainsKey(cur_opeinfo.id))
		{
			mygui_ext.SetActiveIfNeed(FindChild("Group/head_info"), false);
			mygui_ext.SetActiveIfNeed(FindChild("Group/info"), false);
			return;
		}

		mygui_ext.SetChildsActiveIfNeed(gameObject, true);

		entity.OpeActivity activity_base = _ope_act_comm_ctrl.model.ope_act_bases_dic[cur_opeinfo.id];

		UpdateHeadInfoUI(activity_base);

		UpdateMenus(activity_base);

		UpdateActItemUI(activity_base);
	}
		
	/// <summary>
	/// 更新活动头部信息
	/// </summary>
	/// <param name="activity_base">Activity base.</param>
	private void UpdateHeadInfoUI(entity.OpeActivity activity_base)
	{
		GameObject go_head_info = FindChild("Group/head_info");
		string intro = activity_base.intro.Trim();

		// A week or more left (604800 s) gives static intro text; less uses dynamic text
		// re-evaluated every 0.5 s by GetActIntroText, which is passed the activity id.
		int eEt = activity_base.c__etime_sec - TimeUtils.GetServerTimeSec();
		bool is_more_week = eEt >= 7 * 24 * 60 * 60;
		if(is_more_week)
		{
			mygui_ext.SetText(go_head_info.FindChild("lb_intro"), intro);
		}
		else
		{
			mygui_ext.SetDynText(go_head_info.FindChild<Text>("lb_intro"), GetActIntroText, new ActIdActCommLogic(activity_base.id, this), 0.5f);
		}

		// Header hidden when the trimmed intro is empty; a Button is added once (guarded by
		// GetComponent) when the intro contains "url", which makes the header clickable.
		go_head_info.SetActive(!string.IsNullOrEmpty(intro));

		if(intro.IndexOf("url") != -1 && go_head_info.GetComponent<Button>() == null)
		{
			go_head_info.AddComponent<Button>();
		}
	}

	private static string GetActIntroText(object text, object data)
	{
		// Looks the activity up again on every call so the text follows the model, and returns ""
		// once the activity is gone.
		var ope_act_comm = PluginMM.ope_act_comm;
		int act_id = (data as ActIdActCommLogic).act_id;
		if (!ope_act_comm.model.ope_act_bases_dic.ContainsKey(act_id))
		{
			return "";
		}
		entity.OpeActivity activity = ope_act_comm.model.ope_act_bases_dic[act_id];
		int et = activity.c__etime_sec - TimeUtils.GetServerTimeSec();
		string intro_str = activity.intro.Trim();
		// Cases: ended adds an ended marker; one day or less adds the formatted remainder; over a
		// week returns the bare intro; otherwise whole days plus the rest. For et = 90061, args[2]
		// is 1 and args[4] formats 3661 seconds.
		if (et <= 0)
		{
			intro_str += "（已结束）";
			return intro_str;
		}

		bool more_day = et > 24 * 60 * 60;
		if (!more_day)
		{
			intro_str = intro_str + "  剩余: " + TimeUtils.Format_Time_By_Seconds(et, true) + "后结束";
			return intro_str;
		}

		bool overweek = et > 7 * 24 * 60 * 60;
		if (overweek)
		{
			return intro_str;
		}

		object[] args = new object[6];
		args[0] = intro_str;
		args[1] = "  剩余: ";
		args[2] = et / (24 * 60 * 60);
		args[3] = BuilderConfig.lang_id == "en" ? ("<color=#00ff84>" + Lang.GetString("pub_sec") + "<color=#00ff84>") : "<color=#f79f0e>天</color>";
		args[4] = TimeUtils.Format_Time_By_Seconds(et % (24 * 60 * 60), true);
		args[5] = "后结束";
		return string.Concat(args);
	}

	/// <summary>
	/// 更新活动奖励列表
	/// </summary>
	/// <param name="activity_base"></param>
	private void UpdateMenus(entity.OpeActivity activity_base)
	{
		// Each entry is drawn by SetMenuItemData. If nothing is selected after the update, the
		// first entry is selected, so UpdateActItemUI normally has an entry to show.
		List<entity.OpeActivityItem> menu_items = _ope_act_comm_ctrl.model.GetOpeActivityItems(activity_base.id, true, false, false, 0, false);

		UI_List ui_list_menus = FindChild<UI_List>("Group/info/MaskInfo/MenuList");
		ui_list_menus.UpdateItems(menu_items, SetMenuItemData);

		if(GetSelActItem() == null && menu_items.Count > 0)
		{
			ui_list_menus.SelectItemByData(menu_items[0], true, true);
		}
	}

	private void SetMenuItemData(GameObject go_item, entity.OpeActivityItem item)
	{
		// The entry id stored as toggle data is what GetSelActItem reads back; the icon uses
		// ext_value5 parsed as an equip id.
		mygui_ext.SetData(go_item, item.id);
		int equip_id = Convert.ToInt32(item.ext_value5);
		equip_ext.SetEquipBoxUI(go_item, equip_id, 1);
	}

	/// <summary>
	/// 返回选中的活动项
	/// </summary>
	/// <returns></returns>
	entity.OpeActivityItem GetSelActItem()
	{
		// Returns null when no toggle is selected; UpdateActItemUI returns early on null, but
		// OnClick uses the result directly.
		object actItemData = mygui_ext.GetData(FindChild<ToggleGroup>("Group/info/MaskInfo/MenuList").GetFirstSelected());
		entity.OpeActivityItem item = null;
		if(actItemData != null)
		{
			int actItemIdx = Convert.ToInt32(actItemData);
			item = _ope_act_comm_ctrl.model.GetOpeActItemById(actItemIdx);
		}
		return item;
	}

	/// <summary>
	/// 更新活动项奖励列表
	/// </summary>
	/// <param name="activity_base">库表 准备更新的活动基础信息.</param>
	private void UpdateActItemUI(entity.OpeActivity activity_base)
	{
		entity.OpeActivityItem act_item_base = GetSelActItem();
		if(act_item_base == null)
		{
			return;
		}

		PackOpeActivity.ChOpeActivityItem oaict = _ope_act_comm_ctrl.model.ch_act_items_dic[act_item_base.id];

		GameObject go_show_reward = FindChild("Group/info/MaskInfo/Show");
		UpdateEquipExhUI(act_item_base);

		UI_List ui_list_reward_equips = go_show_reward.FindChild<UI_List>("reward_list");
		ui_list_reward_equips.UpdateItems(act_item_base.c__reward_equips, SetRewardItemData);

		GameObject go_buttons = go_show_reward.FindChild("Buttons");
		GameObject go_btn_join = go_buttons.FindChild("Button_join");
		GameObject go_btn_10join = go_buttons.FindChild("Button_10join");
		GameObject go_image_reward_title = go_buttons.FindChild("Image_reward_title");
		Button btn = go_btn_join.GetComponent<Button> ();

		bool is_my_big_reward = act_item_base.activity_item_sort_id == 1;
		int enJoinTimes = _ope_act_comm_ctrl.GetEnJoinTimes (act_item_base.id);
		// Joined means no times remain but at least one join was made. In that case the visibility
		// and interactable settings in this block are skipped.
		bool joined = enJoinTimes <= 0 && oaict.join_times > 0;
		if (!joined) {
			go_btn_join.SetActive (true);
			btn.interactable = enJoinTimes > 0;
			// 如果是是专属赠送，那么不是本专属的话，就不能点击
			bool inter_active = !is_my_big_reward || enJoinTimes > 0 || !_ope_act_comm_ctrl.model.IsMaiZengExhAct (act_item_base);
			if (!inter_active) {
				btn.interactable = true;
			}
		}

		int left_times = 0;
		// CheckJoinTimes decides the final visibility: the reward title shows when joining is not
		// possible, and the join button only when it is.
		bool can_join = _ope_act_comm_ctrl.model.CheckJoinTimes(act_item_base, act_item_base.act_exh_times, out left_times);
		go_image_reward_title.SetActive (!can_join);
		go_btn_join.SetActive (can_join);

		if (!go_btn_join.IsActive () && can_join) {
			bool is_maizeng = _ope_act_comm_ctrl.model.IsMaiZengExhAct (act_item_base);
			go_btn_join.SetActive (true);
			btn.interactable = is_maizeng;
		}

		// Tenfold join shows only with at least 10 times left and an active, interactable
		// single-join button; with 9 times left it is hidden.
		bool hide_10join = enJoinTimes < 10 || !go_btn_join.IsActive () || !btn.interactable;
		mygui_ext.SetActiveIfNeed (go_btn_10join, !hide_10join);
	}

	private void SetRewardItemData(GameObject go_item, EquipItem equip_item)
	{
		equip_ext.SetEquipBoxUI(go_item.FindChild("Position/equip_box"), equip_item.equip_id, equip_item.stack_num);
		go_item.FindChild("under_quits").SetActiveIfNeed(false);
		// Stores the EquipItem so the animation can match pool slots against the won reward.
		go_item.SetData(equip_item);
	}

	/// <summary>
	/// 更新需要兑换的装备数据
	/// </summary>
	/// <param name="act_item_base">Act item base.</param>
	private void UpdateEquipExhUI(entity.OpeActivityItem act_item_base)
	{
		UI_List ui_list_need_equips = FindChild<UI_List>("Group/info/MaskInfo/NeedList");
		// Parallel comma lists: the i-th id pairs with the i-th count, so the count list needs at
		// least as many entries as the id list.
		string[] need_equip_ids = StringUtils.SplitArgs(act_item_base.need_equip_ids, ',');
		string[] need_equip_nums = StringUtils.SplitArgs(act_item_base.need_equip_nums, ',');
		List<EquipItem> need_items = new List<EquipItem>();
		EquipItem need_item;

		for(int i = 0, _len = need_equip_ids.Length; i < _len; i++)
		{
			need_item = new EquipItem();
			need_item.equip_id = Convert.ToInt32(need_equip_ids[i]);
			need_item.stack_num = Convert.ToInt32(need_equip_nums[i]);
			need_items.Add(need_item);
		}

		// Each positive ext_value1..3 appends one more needed item with a fixed id; ext_value4
		// equal to "1" picks between the two ids used for ext_value3.
		if(act_item_base.ext_value1 > 0)
		{
			need_item = new EquipItem();
			need_item.equip_id = 89000002;
			need_item.stack_num = act_item_base.ext_value1;
			need_items.Add(need_item);
		}

		if(act_item_base.ext_value2 > 0)
		{
			need_item = new EquipItem();
			need_item.equip_id = 21010007;
			need_item.stack_num = act_item_base.ext_value2;
			need_items.Add(need_item);
		}

		if(act_item_base.ext_value3 > 0)
		{
			need_item = new EquipItem();
			need_item.equip_id = act_item_base.ext_value4 == "1" ? 89000023 : 21011702;
			need_item.stack_num = act_item_base.ext_value3;
			need_items.Add(need_item);
		}

		// Only the last entry gets a nonzero ch_equip_id (its negated id), so SetNeedEquipItemData
		// hides MarkSort on it alone.
		need_items[need_items.Count - 1].ch_equip_id = -1 * need_items[need_items.Count - 1].equip_id;

		ui_list_need_equips.UpdateItems(need_items, SetNeedEquipItemData);
	}

	private void SetNeedEquipItemData(GameObject go_item, EquipItem equip_item)
	{
		GameObject go_icon = go_item.FindChild("Position/equip_box");
		GameObject go_mark_sord = go_item.FindChild("MarkSort");
		int equip_id = equip_item.equip_id;

		// The fixed ids appended above, and 0, get a box without tips; id 0 also hides the icon.
		switch(equip_id)
		{
		case 0:
		case 89000002:
		case 21010007:
		case 89000023:
		case 21011702:
			equip_ext.SetEquipBoxNoTips(go_icon, equip_id, equip_item.stack_num);
			break;
		default:
			equip_ext.SetEquipBoxUI(go_icon, equip_id, equip_item.stack_num);
			break;
		}
		go_mark_sord.SetActive(equip_item.ch_equip_id == 0);
		go_icon.SetActive(!(equip_item.equip_id == 0));
	}

	/// <summary>
	/// 播放奖励动画
	/// </summary>
	IEnumerator _PlayRewardEffect(List<EquipItem> equip_items, List<EquipItem> reward_equip_items)
	{
		UI_List ui_list_reward_equips = FindChild<UI_List>("Group/info/MaskInfo/Show/reward_list");
		int end_pos = 0;

		_is_play_pmd = true;

		// end_pos becomes the first pool slot matching the first won item's id and stack; it stays
		// 0 if none matches.
		for(int j = 0; j < ui_list_reward_equips.ItemCount; j++)
		{
			EquipItem lhs_item_data = mygui_ext.GetData(ui_list_reward_equips.GetItem(j)) as EquipItem;
			if(lhs_item_data.equip_id == reward_equip_items[0].equip_id && lhs_item_data.stack_num == reward_equip_items[0].stack_num)
			{
				end_pos = j;
				break;
			}
		}

		// Runs when the task ends: it clears the flag, shows the rewards and refreshes. After the
		// rebuild it re-highlights the end slot if that slot still holds the won item.
		Task.SetLeave(() => {
			_is_play_pmd = false;
			CommonRewardPanel.ShowRewardPanel(Lang.GetString("pub_reward_title"), reward_equip_items, Lang.GetString("get_reward"), Lang.GetString("pub_close"), true, null, true);
			UpdateUI();
			GameObject end_item = FindChild<UI_List>("Group/info/MaskInfo/Show/reward_list").GetItem(end_pos);
			if(end_item == null)
			{
				return;
			}
			EquipItem end_item_data = mygui_ext.GetData(end_item) as EquipItem;
			if(end_item_data.equip_id == reward_equip_items[0].equip_id && end_item_data.stack_num == reward_equip_items[0].stack_num)
			{
				end_item.FindChild("under_quits").SetActiveIfNeed(true);
			}
		});

		// The highlight makes up to six laps over the pool, one slot per step, turning off the
		// previous slot (the last one when i is 0). It stops on lap six at end_pos. With 6 items
		// and end_pos 2, end_index is 6*5+2 = 32.
		int max_page_count = 6;
		int items_count = ui_list_reward_equips.ItemCount;
		int end_index = items_count * (max_page_count - 1) + end_pos;
		List<int> list_index = null;
		if(items_count == 4)
		{
			list_index = new List<int>{0, 1, 2, 3};
		}
		else if(items_count == 6)
		{
			list_index = new List<int>{0, 1, 2, 3, 4, 5};
		}

		bool is_finded = false;
		for(int page_count = 1; page_count <= max_page_count && !is_finded; page_count++)
		{
			for(int i = 0; i < items_count; i++)
			{
				int touch_itemsidx = list_index[i];
				GameObject touch_item = ui_list_reward_equips.GetItem(touch_itemsidx);
				touch_item.FindChild("under_quits").SetActiveIfNeed(true);

				GameObject lhs_item = i > 0 ? ui_list_reward_equips.GetItem(list_index[i - 1]) : ui_list_reward_equips.GetItem(list_index[items_count - 1]);
				lhs_item.FindChild("under_quits").SetActiveIfNeed(false);

				if(page_count == max_page_count && touch_itemsidx == end_pos)
				{
					is_finded = true;
					break;
				}

				// On lap one the first step waits 600, then waits shrink as (items_count - i)*100:
				// for 6 items, i=1 waits 500 and i=5 waits 100. Later steps wait 50, except the
				// last five before end_index slow down. For example, cur_index 31 is 1 from the
				// end and waits 500.
				int duration = 50;
				if(page_count == 1)
				{
					duration = i == 0 ? 600 : (items_count - i) * 100;
				}
				else
				{
					int cur_index = items_count * (page_count - 1) + i;
					if(end_index - cur_index <= 5)
					{
						duration = (6 - (end_index - cur_index)) * 100;
					}
				}

				yield return duration;
			}
		}

		// A final pause of 200 follows before the task ends.
		yield return 200;
	}

	/// <summary>
	/// 更新时间
	/// </summary>
	/// <returns>The time.</returns>
	/// <param name="e_time">E time.</param>
	IEnumerator _UpdateTime(int e_time)
	{
		int serv_ct_sect = 0;
		int et_t = 0;
		while(true)
		{
			serv_ct_sect = TimeUtils.GetServerTimeSec();
			et_t = e_time - serv_ct_sect;
			
			if(et_t <= 0)
			{
				SetText("Group/info/MaskInfo/timeout", "");
				yield break;
			}
			
			SetText("Group/info/MaskInfo/timeout", TimeUtils.Format_Time_By_Seconds(et_t, true));
			
			yield return 500;
		}
	}

	/// <summary>
	/// Turns off the highlight on every slot of the reward pool.
	/// </summary>
	public void HideAllMask()
	{
		UI_List ui_list_reward_equips = FindChild<UI_List>("Group/info/MaskInfo/Show/reward_list");
		for(int i = 0; i < ui_list_reward_equips.ItemCount; i++)
		{
			ui_list_reward_equips.GetItem(i).FindChild("under_quits").SetActiveIfNeed(false);
		}
	}

	partial class ActIdActCommLogic
	{
		public int act_id;
		public OpeActLianJinLogic logic;

		public ActIdActCommLogic(int act_id, OpeActLianJinLogic logic)
		{
			this.act_id = act_id;
			this.logic = logic;
		}
	}
}
