/*
 * Runs one tab of a ranking panel: a toggle group picks a ranking, a scrolling list shows its
 * members, and one line shows the local player's own rank. OnInit and OnTerm subscribe and
 * unsubscribe the model's ToplistUpdateEvent, which redraws everything through UpdateUI. OnShow, a
 * toggle change and a sub-tab selection each redraw from the controller's cached result and also
 * call GetToplistInfo with its default arguments. The redraw methods themselves only read the
 * cache, by passing is_no_send_get: true. _cur_sort_id is the state these methods share;
 * GetCurSortId reloads it from the selected toggle before most uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using mygui2;

class ToplistLogic : UiLogicSelTab
{
	/// <summary>
	/// Nick given to the extra last row that UpdateMembersUI appends; SetMemberInfo draws any row
	/// whose ch_nick equals this as a bare load button.
	/// </summary>
	const string k_more_item_nick = "__more__";
	/// <summary>
	/// Function id checked in the rewards click; while it is closed, the help text for the
	/// kSortRoleFc ranking loses its last line.
	/// </summary>
	const int k_func_id_rewards_detail = 164;

	ToplistControl _toplist_ctrl;
	/// <summary>
	/// Sort id of the selected toggle; OnHide resets it to 0.
	/// </summary>
	int _cur_sort_id;

	protected override void OnInit()
	{
		// Paired with the removal in OnTerm so the handler is attached once per init.
		_toplist_ctrl.model.ToplistUpdateEvent += ToplistUpdateEvent;
	}

	protected override void OnTerm()
	{
		_toplist_ctrl.model.ToplistUpdateEvent -= ToplistUpdateEvent;
	}

	protected override void OnShow()
	{
		// Redraws before reading the id. UpdateToplistSortUI rebuilds the toggles and calls
		// GetCurSortId itself before the member and self rows are drawn.
		UpdateUI(true);
		GetCurSortId();
		_toplist_ctrl.GetToplistInfo(_cur_sort_id);

		var logic = this.GetParentLogic() as MPanelSelTab;
		// A non-empty sel_sub_tab_name on the parent panel means a specific ranking was requested,
		// so SelSubTab jumps to it after the normal show.
		bool is_need_recall = !string.IsNullOrEmpty(logic.sel_sub_tab_name);
		if (is_need_recall)
		{
			SelSubTab(logic);
		}
	}

	protected override void OnHide()
	{
		// Cleared so a later show starts from whatever the rebuilt toggle group selects.
		_cur_sort_id = 0;
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
		case "btn_show_rewards":
		{
			GetCurSortId();
			// The rewards panel opens only when the model already holds data for this ranking.
			if (!PluginMM.toplist.model.toplist_data.ContainsKey(_cur_sort_id))
				return;

			var rewards_title = Lang.GetString("C0219", ToplistUtils.GetToplistNameBySort(_cur_sort_id));
			var help_intro = ToplistUtils.GetToplistHelpIntro(_cur_sort_id);
			var rewards_data_list = ToplistUtils.GetToplistRewardsInfo(_cur_sort_id);
			// Cuts off the text after the last newline. For example, "A\nB\nC" becomes "A\nB";
			// text with no newline is left unchanged.
			if (_cur_sort_id == (int)ToplistSortType.kSortRoleFc && !PluginMM.func_open.IsFuncOpen(k_func_id_rewards_detail))
			{
				var cut_index = help_intro.LastIndexOf("\n");
				if (cut_index >= 0)
					help_intro = help_intro.Substring(0, cut_index);
			}
			_toplist_ctrl.ShowToplistRewardsInfoPanel(rewards_title, help_intro, rewards_data_list);
		}
			break;
		case "btn_member":
		{
			// The row's ToplistMember was stored on the button's parent object by SetMemberItem.
			PackToplist.ToplistMember member_data = mygui_ext.GetData((_cur_sender as Component).transform.parent.gameObject) as PackToplist.ToplistMember;

			// 打开玩家信息界面，定位到与排行对应的分页
			GetCurSortId();
			// Chooses the page of the other-role panel that matches the ranking; every sort id not
			// listed opens "page_role".
			switch (_cur_sort_id)
			{
			case (int)ToplistSortType.kSortPet:
				OtherRolePanel.SelectPageId = "page_pet";
				break;
			case (int)ToplistSortType.kSortHorse:
				OtherRolePanel.SelectPageId = "page_horse";
				break;
			case (int)ToplistSortType.kSortLongma:
				OtherRolePanel.SelectPageId = "page_longma";
				break;
			default:
				OtherRolePanel.SelectPageId = "page_role";
				break;
			}
			PluginMM.other_role.ShowRole(member_data.gcid, null, null, member_data.cpid.ToString());
		}
			break;
		case "btn_more":
			GetCurSortId();
			// The button exists only on the synthetic last row. The two extra flags distinguish
			// this call from the plain request made on show and on toggle change.
			_toplist_ctrl.GetToplistInfo(_cur_sort_id, false, true);
			break;
		}
	}

	protected override void OnChange(string id)
	{
		switch (id)
		{
		case "toplist_sort_group":
			// Re-reads the id, redraws from the cache scrolled to the top, then calls
			// GetToplistInfo with its defaults.
			GetCurSortId();
			UpdateUI(true);
			_toplist_ctrl.GetToplistInfo(_cur_sort_id);
			break;
		}
	}

	void ToplistUpdateEvent()
	{
		UpdateUI();
	}

	void UpdateUI(bool is_to_first_scroll = false)
	{
		// The update event can fire while the tab is hidden; those redraws are skipped, and OnShow
		// redraws instead.
		if (!Visible)
			return;

		// Must run first, because it refreshes _cur_sort_id, which the member list and the self
		// line read.
		UpdateToplistSortUI();
		UpdateMembersUI(is_to_first_scroll);
		UpdateSelfTopInfoUI();
	}

	void UpdateToplistSortUI()
	{
		var list_toplist_sort = FindChild<List>("toplist_sort_group");
		List<int> sort_list = _toplist_ctrl.model.ToplistSortList;
		var today = TimeUtils.GetServerTimeAsDateTime();
		// The server date as an eight-digit yyyyMMdd integer, so it can be compared numerically
		// with serv_open_date.
		int today_num = System.Convert.ToInt32(today.ToString("yyyyMMdd"));
		// True when the open date is today or later; in that case the kSortTotalValue ranking is
		// left out of the toggles.
		var is_new_server = PluginMM.server_info.model.server_info_data.serv_open_date >= today_num;
		if (is_new_server)
		{
			// A new list is built so that the Remove below leaves the model's own ToplistSortList
			// untouched.
			sort_list = new List<int>();
			sort_list.InsertRange(0, _toplist_ctrl.model.ToplistSortList);
			sort_list.Remove((int)ToplistSortType.kSortTotalValue);
		}

		list_toplist_sort.UpdateItems(sort_list, SetToplistSortItem, 0);
		GetCurSortId();
	}

	void SetToplistSortItem(GameObject go_item,int sort_id)
	{
		mygui_ext.SetData(go_item, sort_id);
		mygui_ext.SetText(mygui_ext.FindChild(go_item, "Label"), ToplistUtils.GetToplistNameBySort(sort_id));
		// This object name is the key OnSelSubTab uses to select a ranking by id.
		go_item.name = "toplist_sort_group_" + sort_id;
	}

	void UpdateMembersUI(bool is_to_first_scroll = false)
	{
		var obj_client_list = FindChild("client_list"); //排行列表元素
		var obj_list_view = mygui_ext.FindChild(obj_client_list, "client_list_view");
		SetToplistFieldName(_cur_sort_id, mygui_ext.FindChild(obj_client_list, "client_list_header"));
		// Reads the cached result only; null means nothing is cached yet for this ranking, and the
		// message box then stays visible.
		PackToplist.B2C_TOPLIST_GET data = _toplist_ctrl.GetToplistInfo(_cur_sort_id, is_no_send_get: true);
		var spr_messagebox = mygui_ext.FindChild(obj_client_list, "message_box");
		spr_messagebox.SetActive(data == null);

		var acl_client = mygui_ext.FindChild<List>(obj_list_view, "vl_client_list");
		// With no data or no member list, the rows are cleared but the list view stays active.
		if (data == null || data.toplist == null)
		{
			acl_client.RemoveAllItems(false);
			obj_list_view.SetActive(true);
			return;
		}

		List<PackToplist.ToplistMember> topinfo_datalist = new List<PackToplist.ToplistMember>();
		for (int i = 0; i < data.toplist.Count; ++i)
		{
			topinfo_datalist.Add(data.toplist[i]);
		}
		// 还有未加载的排行数据时，末尾加一项“更多”
		if (topinfo_datalist.Count < data.total_num)
		{
			PackToplist.ToplistMember more_item = new PackToplist.ToplistMember();
			more_item.ch_nick = k_more_item_nick;
			topinfo_datalist.Add(more_item);
		}
		acl_client.UpdateItems(topinfo_datalist, SetMemberItem, 0);

		// Stops before the scroll below, which needs at least one real entry to move to.
		if (data.toplist.Count <= 0)
			return;

		// 在界面打开时，定位到第一项
		if (is_to_first_scroll)
			acl_client.MoveToItem(data.toplist[0], true, false);
	}

	void SetMemberItem(GameObject go_member,PackToplist.ToplistMember top)
	{
		// Stores the row data on the item so the btn_member click can read it back.
		mygui_ext.SetData(go_member, top);

		SetMemberInfo(_cur_sort_id, go_member, top);
	}

	void UpdateSelfTopInfoUI()
	{
		GetCurSortId();
		var go_self_top_detail = FindChild("self_info");
		var label_self_top_rank = mygui_ext.FindChild(go_self_top_detail, "rank_num");
		PackToplist.B2C_TOPLIST_GET data = _toplist_ctrl.GetToplistInfo(_cur_sort_id, is_no_send_get: true);
		// A missing result or a my_rank of 0 or less both count as unranked, and the text is built
		// with rank 0 and percentage 0.
		var is_with_check = (null == data);
		string rank_text = null;
		var is_not_on_rank = is_with_check || (data.my_rank <= 0);

		if (!is_not_on_rank)
		{
			// A null up-percentage is passed on as 0.
			rank_text = GetMyRankInfo(data.my_rank, data.my_fc_up_perc ?? 0f);
		}
		else
		{
			rank_text = GetMyRankInfo(0, 0);
		}
		mygui_ext.SetText(label_self_top_rank, rank_text);
	}

	string GetMyRankInfo(int my_rank,float my_fc_up_perc)
	{
		var text = "";
		var role = PluginMM.role.model.role;
		string rank = "";
		// Unranked players get the C0187 text; otherwise C0183 is formatted with the rank number.
		if (my_rank <= 0)
		{
			rank = Lang.GetString("C0187");
		}
		else
		{
			rank = Lang.GetString("C0183", my_rank);
		}

		// Only the rank comes from the server data. The value shown next to it comes from local
		// player, achievement, mount or pet state, depending on the ranking.
		switch (_cur_sort_id)
		{
		case (int)ToplistSortType.kSortRoleLevel:
			text = Lang.GetString("your-level", GetRankValueText(role.level, rank));
			break;
		case (int)ToplistSortType.kSortFightCapacity:
			text = Lang.GetString("your-FightCapacity", GetRankValueText(role.top_fight_capacity, rank));
			break;
		case (int)ToplistSortType.kSortRoleFc:
			text = Lang.GetString("your-KillForce", GetRankValueText(role.kill_force, rank));
			break;
		case (int)ToplistSortType.kSortLongma:
			text = Lang.GetString("your-Fc", GetRankValueText(role.goddess_fc, rank));
			break;
		case (int)ToplistSortType.kSortPlayerkill:
			text = Lang.GetString("your-KillNumber", GetRankValueText(PluginMM.role.model.GetTodayKillPlayerNum(), rank));
			break;
		case (int)ToplistSortType.kSortAchieveScore:
			text = Lang.GetString("your-Achieve", GetRankValueText(PluginMM.achieve.model.my_achieve_value, rank));
			break;
		case (int)ToplistSortType.kSortHorse:
			// 座骑战斗力：
			text = Lang.GetString("HorseFightValue", GetRankValueText(PluginMM.zuoqi.model.ChHorseInfoData.fight_capacity, rank));
			break;
		case (int)ToplistSortType.kSortPet:
			var best_chpet = PluginMM.pet.model.GetBestChPet();
			// Shows 0 when the player has no pet.
			var chpet_fc = (best_chpet == null) ? 0 : best_chpet.fight_capacity;
			text = Lang.GetString("BestPetFightValue", GetRankValueText(chpet_fc, rank));
			break;
		case (int)ToplistSortType.kSortTotalValue:
			// When unranked, the kSortTotalValue line is only the C0187 text, with no value. When
			// ranked, the percentage is shown in fixed-point form; for example, 12.5 shows as
			// "12.50" under a culture that uses two decimal digits.
			if (my_rank <= 0)
			{
				text = Lang.GetString("C0187");
			}
			else
			{
				text = Lang.GetString("your-upperFc", GetRankValueText(string.Format("{0:F}", my_fc_up_perc), rank));
			}
			break;
		// Sort ids not listed give an empty string.
		default:
			break;
		}
		return text;
	}

	string GetRankValueText(object value, string rank)
	{
		// Joins the value, C0188, the rank and C0189 into one string and colours all of it yellow.
		return HtmlUtils.SetColor(value + Lang.GetString("C0188") + rank + Lang.GetString("C0189"), TextStyleId.STYLE_YELLOW);
	}

	void SetRankInfo(GameObject go_item, int rank, int oldrank)
	{
		// 设置名次信息：数值，前三名的底板背景，名次变化图标
		var top_rank_bg = mygui_ext.FindChild(go_item, "rank_bg");
		// Ranks 3 and below get a tier background instead of a printed number.
		top_rank_bg.SetActive(rank <= 3);
		bool is_without_tier_colors = (rank > 3);
		if (is_without_tier_colors)
		{
			mygui_ext.SetText(go_item, rank.ToString());
		}
		else
		{
			// For example, rank 2 selects the sprite "toplist_rank_tier_bg_02".
			mygui_ext.SetSprite(top_rank_bg, "toplist_rank_tier_bg_0" + rank);
			mygui_ext.SetText(go_item, "");
		}

		// An oldrank of 999, or one equal to the current rank, hides the change icon.
		bool is_rank_unchanged = (oldrank == 999) || (oldrank == rank);
		var spr_rank_change = mygui_ext.FindChild(go_item, "rank_howmany");
		if (is_rank_unchanged)
		{
			spr_rank_change.SetActive(false);
		}
		else
		{
			// For example, oldrank 5 and rank 7 give "indent_bg", while oldrank 5 and rank 3 give
			// "refresh_invalid_bg". An oldrank of 0 also gives "refresh_invalid_bg".
			mygui_ext.SetSpriteAndActive(spr_rank_change, (oldrank != 0 && rank >= oldrank) ? "indent_bg" : "refresh_invalid_bg");
		}
	}

	void SetMemberInfo(int sort_id,GameObject go_member,PackToplist.ToplistMember top)
	{
		// Detects the synthetic row by its sentinel nick, not by any flag.
		var is_member = !(top.ch_nick == k_more_item_nick);
		if (!is_member)
		{
			// “更多”项只显示加载按钮
			mygui_ext.SetChildsActive(go_member, false);
			mygui_ext.FindChild(go_member, "btn_more").SetActive(true);
			return;
		}

		// Shows all children again, undoing the hiding applied if this object last drew a "more"
		// row.
		mygui_ext.SetChildsActive(go_member, true);
		mygui_ext.FindChild(go_member, "btn_more").SetActive(false);
		mygui_ext.FindChild(go_member, "bg_select").SetActive(false);
		SetRankInfo(mygui_ext.FindChild(go_member, "rank_num"), top.rank, top.oldrank);

		var label_role_name = mygui_ext.FindChild(go_member, "name");
		var label_role_type = mygui_ext.FindChild(go_member, "label_role_type");
		var label_level = mygui_ext.FindChild(go_member, "Level");
		var label_gang_title = mygui_ext.FindChild(go_member, "label_gang_title");
		var label_member_value = mygui_ext.FindChild(go_member, "label_value");
		var spr_name_prof = mygui_ext.FindChild(label_role_name, "prof_Icon");

		/// 帮派名称显示
		var gang_title = string.IsNullOrEmpty(top.gang_title) ? Lang.GetString("NoGang") : top.gang_title;
		var spr_gang_title_prof = mygui_ext.FindChild(label_gang_title, "prof_Icon");
		var spr_flag_over_gang_badge_id = mygui_ext.FindChild(label_gang_title, "badge_id");

		// Sets a default layout here; each case of the switch below then overrides the labels its
		// ranking needs.
		spr_name_prof.SetActive(false);
		label_role_name.SetActive(true);
		label_role_type.SetActive(false);
		label_level.SetActive(false);
		label_gang_title.SetActive(true);
		spr_gang_title_prof.SetActive(false);
		spr_flag_over_gang_badge_id.SetActive(!string.IsNullOrEmpty(top.gang_title));

		var prof_icon_name = EntityUtils.GetProfIconName(top.prof);
		// Shows the stripe background on odd ranks: 1, 3, 5 and so on.
		mygui_ext.FindChild(go_member, "image_bg_single_special").SetActive(((top.rank % 2)) == 1);

		switch (sort_id)
		{
		case (int)ToplistSortType.kSortHorse:
		{
			// Expects horse_id to be set and present in HorseBaseMap. Mount rows show the mount's
			// nick in the type label, and the owner's nick with a profession icon in the gang
			// label.
			var horsebase = DB.HorseBaseMap[top.horse_id.Value];
			label_role_name.SetActive(false);
			mygui_ext.SetTextAndActive(label_role_type, horsebase.nick);
			label_level.SetActive(false);
			mygui_ext.SetSpriteAndActive(spr_gang_title_prof, prof_icon_name);
			mygui_ext.SetTextAndActive(label_gang_title, top.ch_nick);
			spr_flag_over_gang_badge_id.SetActive(false);
			mygui_ext.SetText(label_member_value, top.horse_fc.ToString());
		}
			break;
		case (int)ToplistSortType.kSortPet:
		{
			var petbase = DB.PetBaseMap[top.pet_id.Value];
			string pet_star_level = "";
			// The star suffix is empty when pet_star is null or 0 or less, but the "·" separator
			// is appended either way.
			if ((top.pet_star ?? 0) <= 0)
			{
				pet_star_level = "";
			}
			else
			{
				pet_star_level = top.pet_star + Lang.GetString("star");
			}
			label_role_name.SetActive(false);
			var pet_info = PetUtils.GetPetNick(petbase.nick, top.pet_jieshu ?? 0, top.shenge_id_hm ?? 0);
			mygui_ext.SetTextAndActive(label_role_type, pet_info + "·" + pet_star_level);
			mygui_ext.SetSpriteAndActive(spr_gang_title_prof, prof_icon_name);
			mygui_ext.SetTextAndActive(label_gang_title, top.ch_nick);
			spr_flag_over_gang_badge_id.SetActive(false);
			mygui_ext.SetText(label_member_value, top.pet_fc.ToString());
		}
			break;
		case (int)ToplistSortType.kSortRoleFc:
		{
			// This case and the player-based cases below share one layout: nick, profession icon,
			// gang title and badge. They differ only in which field fills the value label.
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			// Gang badge id defaults to 0 when absent; gang_type 1 is passed as the boolean flag.
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			mygui_ext.SetText(label_member_value, top.kill_force.ToString());
		}
			break;
		case (int)ToplistSortType.kSortFightCapacity:
		{
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			mygui_ext.SetText(label_member_value, top.fc.ToString());
		}
			break;
		case (int)ToplistSortType.kSortRoleLevel:
		{
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			mygui_ext.SetText(label_member_value, top.level.ToString());
		}
			break;
		case (int)ToplistSortType.kSortTotalValue:
		{
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			// fc_up uses the same fixed-point format as the self line's percentage.
			mygui_ext.SetText(label_member_value, string.Format("{0:F}", top.fc_up));
		}
			break;
		case (int)ToplistSortType.kSortPlayerkill:
		{
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			mygui_ext.SetText(label_member_value, top.kill_player_num.ToString());
		}
			break;
		case (int)ToplistSortType.kSortLongma:
		{
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			mygui_ext.SetText(label_member_value, top.goddess_fc.ToString());
		}
			break;
		case (int)ToplistSortType.kSortAchieveScore:
		{
			mygui_ext.SetText(label_role_name, top.ch_nick);
			mygui_ext.SetSpriteAndActive(spr_name_prof, prof_icon_name);
			mygui_ext.SetText(label_gang_title, gang_title);
			GangUtil.SetBageItem(spr_flag_over_gang_badge_id, top.gang_badge_id ?? 0, top.gang_type == 1, this);
			mygui_ext.SetText(label_member_value, top.score.ToString());
		}
			break;
		default:
			break;
		}
	}

	void SetToplistFieldName(int sort_id,GameObject go_member_head)
	{
		var label_role_name_label = mygui_ext.FindChild(go_member_head, "name");
		var label_level_label = mygui_ext.FindChild(go_member_head, "Level");
		var label_value_label = mygui_ext.FindChild(go_member_head, "label_value");

		// Sets the header captions to match the ranking; an unlisted sort id leaves the previous
		// captions in place.
		switch (sort_id)
		{
		case (int)ToplistSortType.kSortPlayerkill:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0200"));
		}
			return;
		case (int)ToplistSortType.kSortHorse:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0174"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0203"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0202"));
		}
			return;
		case (int)ToplistSortType.kSortFightCapacity:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0202"));
		}
			return;
		case (int)ToplistSortType.kSortLongma:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0196"));
		}
			return;
		case (int)ToplistSortType.kSortTotalValue:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0207"));
		}
			return;
		case (int)ToplistSortType.kSortPet:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0175"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0203"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0202"));
		}
			return;
		case (int)ToplistSortType.kSortRoleFc:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0195"));
		}
			return;
		case (int)ToplistSortType.kSortAchieveScore:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0198"));
		}
			return;
		case (int)ToplistSortType.kSortRoleLevel:
		{
			mygui_ext.SetText(label_role_name_label, Lang.GetString("C0173"));
			mygui_ext.SetText(label_level_label, Lang.GetString("C0193"));
			mygui_ext.SetText(label_value_label, Lang.GetString("C0194"));
		}
			return;
		}
	}

#region my_function
	int GetCurSortId()
	{
		var toplist_sort_group = FindChild<ToggleGroup>("toplist_sort_group");			// 单选框组
		// Converts the data that SetToplistSortItem attached to the first selected toggle.
		// Convert.ToInt32 turns a null value into 0.
		_cur_sort_id = Convert.ToInt32(mygui_ext.GetData(toplist_sort_group.GetFirstSelected()));
		return _cur_sort_id;
	}

	public override void OnSelSubTab(string sel_sub_id)
	{
		if (!Visible)
			return;

		int sort_id = Convert.ToInt32(sel_sub_id);
		var toplist_sort_group = FindChild<ToggleGroup>("toplist_sort_group");			// 单选框组
		// Selects the toggle by the object name SetToplistSortItem gave it, then re-reads the id
		// from the selection.
		mygui_ext.SelectAndMoveTo(toplist_sort_group, "toplist_sort_group_" + sel_sub_id);
		GetCurSortId();
		// Redraws from the cache scrolled to the first entry, then calls GetToplistInfo with its
		// defaults.
		UpdateMembersUI(true);
		UpdateSelfTopInfoUI();
		_toplist_ctrl.GetToplistInfo(_cur_sort_id);
	}

#endregion
}
