/*
 * Renders one ranking board: a scrollable list of ranked members plus a line giving the local
 * player's own standing, with the board picked by a sort id read from the parent logic each time
 * the panel is shown. OnShow reads that id, requests the board and redraws. After that, update
 * events from the toplist model and from several activity models call UpdateUI or
 * UpdateSelfTopInfoUI, and both do nothing while the panel is hidden. Header labels, row columns
 * and self-rank text are each chosen by a switch on the same sort id, and an id with no case
 * leaves those parts as they were.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ToplistCommonLogic : mygui2.UILogic {
	
	/// <summary>
	/// Set in OnShow from the parent logic; every switch in this class branches on it, and row
	/// lookups into the toplist model are keyed by it.
	/// </summary>
	int _cur_top_sort_id;
	
	ToplistControl _toplist_ctrl;
	
	protected override void OnInit()
	{
		// Several activity models route their rank updates to the same ToplistUpdateEvent handler.
		// OnTerm must remove exactly these subscriptions, or the models keep calling into this
		// logic after it is torn down.
		_toplist_ctrl.model.ToplistUpdateEvent += ToplistUpdateEvent;
		PluginMM.ope_act_comm.model.ConsumeToplistUpEvent += ConsumeToplistUpEvent;
		PluginMM.ope_act_comm.model.VTopMyTotalVGoldUpEvent += VTopMyTotalVGoldUpEvent;
		PluginMM.ope_act_comm.model.VoucherToplistUpEvent += ToplistUpdateEvent;
		PluginMM.global_charm.model.OnGetSelfInfoEvent += OnGetSelfInfoEvent;
		PluginMM.christmas.model.OnSnowRankUpdate += ToplistUpdateEvent;
		PluginMM.opewine.model.OnWineRankUpdate += ToplistUpdateEvent;
		PluginMM.redgoddess.model.OnRankUpdate += ToplistUpdateEvent;
		PluginMM.redgoddess.model.OnGoldInfoUpdate += ToplistUpdateEvent;
	}

	protected override void OnTerm()
	{
		// Mirrors OnInit one-for-one; any subscription added there needs a matching removal here.
		_toplist_ctrl.model.ToplistUpdateEvent -= ToplistUpdateEvent;
		PluginMM.ope_act_comm.model.ConsumeToplistUpEvent -= ConsumeToplistUpEvent;
		PluginMM.ope_act_comm.model.VTopMyTotalVGoldUpEvent -= VTopMyTotalVGoldUpEvent;
		PluginMM.ope_act_comm.model.VoucherToplistUpEvent -= ToplistUpdateEvent;
		PluginMM.global_charm.model.OnGetSelfInfoEvent -= OnGetSelfInfoEvent;
		PluginMM.christmas.model.OnSnowRankUpdate -= ToplistUpdateEvent;
		PluginMM.opewine.model.OnWineRankUpdate -= ToplistUpdateEvent;
		PluginMM.redgoddess.model.OnRankUpdate -= ToplistUpdateEvent;
		PluginMM.redgoddess.model.OnGoldInfoUpdate -= ToplistUpdateEvent;
	}
	
	protected override void OnShow()
	{
		// The parent logic must implement IfToplistSortId, or this cast throws. The id is re-read
		// on every show, so one instance can display different boards.
		_cur_top_sort_id = ((IfToplistSortId)GetParentLogic()).GetCurTopSortId();
		
		// The return value is ignored here; UpdateUI below reads the board again through the (id,
		// true, false) form of the same call.
		_toplist_ctrl.GetToplistInfo(_cur_top_sort_id, false, false);
		
		// Passing true scrolls the list back to the first member when the panel opens.
		UpdateUI(true);
	}
	
	protected override void OnClick(string id)
	{
		switch(id)
		{
		case "btn_member":
			// Row objects are tagged with their member in SetMemberItem, so this expects the
			// clicked button's direct parent to be that tagged row.
			PackToplist.ToplistMember top = mygui_ext.GetData( _cur_sender.transform.parent.gameObject ) as PackToplist.ToplistMember;

			PluginMM.other_role.ShowRole(top.gcid, null, null, "");
			
			break;
		case "btn_rule":
            // With no entry in the toplist model for the current sort id, the rules panel is not
            // opened.
            if(PluginMM.toplist.model.toplist_data.ContainsKey(_cur_top_sort_id) == false)
            {
                break;
            }

			string title = Lang.GetString("12361", ToplistUtils.GetToplistNameBySort(_cur_top_sort_id));
            
			string rule = ToplistUtils.GetToplistHelpIntro(_cur_top_sort_id);
			
			List<KeyValuePair<string, int>> rewards = ToplistUtils.GetToplistRewardsInfo(_cur_top_sort_id);
			
			_toplist_ctrl.ShowToplistRewardsInfoPanel(title, rule, rewards);
			
			break;
		case "btn_ok":
			// Bound to the button on the '@more' placeholder row that UpdateMembersUI appends; the
			// third argument differs from the call in OnShow.
			_toplist_ctrl.GetToplistInfo(_cur_top_sort_id, false, true);
			
			break;
		}
	}
	
	/// <summary>
	/// Shared by the toplist model and the voucher, snow, wine and red goddess rank events;
	/// UpdateUI ignores calls while hidden.
	/// </summary>
	void ToplistUpdateEvent()
	{
		UpdateUI();
	}
	
	void ConsumeToplistUpEvent()
	{
		UpdateUI();
	}
	
	void VTopMyTotalVGoldUpEvent()
	{
		// Only the self-rank line depends on these totals, so the member list is not rebuilt.
		// Updates that arrive while hidden are picked up by the redraw in OnShow.
		bool is_hidden = !Visible;
		if(is_hidden)
		{
			return;
		}
		
		UpdateSelfTopInfoUI();
	}
	
	void OnGetSelfInfoEvent()
	{
		if(!Visible)
		{
			return;
		}
		
		UpdateSelfTopInfoUI();
	}
	
	/// <summary>
	/// The visibility check lets event handlers call this at any time without touching a hidden
	/// panel.
	/// </summary>
	void UpdateUI(bool is_to_first_scroll = false)
	{
		if(Visible)
		{
			UpdateMembersUI(is_to_first_scroll);
			
			UpdateSelfTopInfoUI();
		}
	}
	
	void UpdateMembersUI(bool is_to_first_scroll = false)
	{
		// The header, with its column titles, the empty-state label and the member list, is laid
		// out under the child named "head".
		GameObject go_member_head = base.FindChild("head");
		
		// 角色成员列表
		GameObject go_member_list = mygui_ext.FindChild(go_member_head, "list");
		
		SetToplistFieldName(_cur_top_sort_id, mygui_ext.FindChild(go_member_head, "title"));

        // The (id, true, false) form of the call returns the board data; a null result, null list
        // or zero count all count as empty.
        PackToplist.B2C_TOPLIST_GET info = _toplist_ctrl.GetToplistInfo(_cur_top_sort_id, true, false);

		bool is_empty = info == null || info.toplist == null || info.toplist.Count == 0;
		
		// The "label_type" child is shown only when the board has no members.
		mygui_ext.FindChild(go_member_head, "label_type").SetActive(is_empty);
		
		UnityEngine.UI.List member_list = mygui_ext.FindChild<UnityEngine.UI.List>(go_member_list, "Content");
		
		if(is_empty)
		{
			// On an empty board all rows are removed, but the list object stays active so the
			// layout keeps its place.
			member_list.RemoveAllItems(false);
			go_member_list.SetActive(true);
			return;
		}

        // Copied into a new list so a placeholder can be appended without changing the received
        // data.
        List<PackToplist.ToplistMember> member_info_list = new List<PackToplist.ToplistMember>();

        for (int i = 0; i < info.toplist.Count; ++i )
        {
			member_info_list.Add(info.toplist[i]);
        }

		// Example: total_num 50 with 20 members received gives 21 entries, the last a blank member
		// whose nick is "@more". SetMemberInfo recognises that nick and shows only the load-more
		// button.
		if(member_info_list.Count < info.total_num)
		{
			PackToplist.ToplistMember more_item = new PackToplist.ToplistMember();
			more_item.ch_nick = "@more";
			member_info_list.Add(more_item);
		}
		
		member_list.UpdateItems(member_info_list, SetMemberItem, 0);
		
		// Scrolls to the first real member, never the placeholder, and only when asked, so
		// event-driven refreshes keep the scroll position.
		if(is_to_first_scroll && info.toplist.Count > 0)
		{
			member_list.MoveToItem(info.toplist[0], true, false);
		}
	}
	
	/// <summary>
	/// Item callback for UpdateItems: it tags the row with its member so OnClick can read it back,
	/// then fills the row's widgets.
	/// </summary>
	void SetMemberItem(GameObject go_member, PackToplist.ToplistMember top)
	{
		mygui_ext.SetData(go_member, top);
		SetMemberInfo(_cur_top_sort_id, go_member, top);
	}
	
	void UpdateSelfTopInfoUI()
	{
		GameObject go_list = base.FindChild("mylist");
		GameObject go_push = mygui_ext.FindChild(go_list, "push_text");
		PackToplist.B2C_TOPLIST_GET info = _toplist_ctrl.GetToplistInfo(_cur_top_sort_id, true, false);

		// Sort id 33 has no self-rank line; the whole "mylist" block is hidden before any text is
		// built.
		if (_cur_top_sort_id == 33)
		{
			go_list.SetActive(false);
			return;
		}
		
		go_list.SetActive(true);
		
		string rank_info = "";
		// A missing board or a rank of 0 or less is sent to GetMyRankInfo as 0, which selects the
		// not-ranked title.
		bool is_not_in_rank = info == null || info.my_rank <= 0;
		
		if (is_not_in_rank)
		{
			rank_info = GetMyRankInfo(0);
		}
		else
		{
			rank_info = GetMyRankInfo(info.my_rank);
		}
		
		mygui_ext.SetText(go_push, rank_info);
	}
	
	/// <summary>
	/// Ranks of 3 or less show a cup sprite named from the rank (rank 2 gives "icon_cup_2") and
	/// clear the number text; higher ranks show the number and hide the cup.
	/// </summary>
	void SetRankInfo(GameObject go_item, int rank, int oldrank)
	{
		// 奖杯
		GameObject go_icons = mygui_ext.FindChild(go_item, "img_cup");
		
		// 是否显示奖杯
		go_icons.SetActive(rank <= 3);
		
		// 只有前三的排名没有数字显示
		bool is_need_rank = rank > 3;
		
		if (is_need_rank)
		{
			mygui_ext.SetText(go_item, rank.ToString());
		}
		else
		{
			mygui_ext.SetSprite(go_icons, "icon_cup_" + rank);
			mygui_ext.SetText(go_item, "");
		}
		
		// An old rank equal to the new one, or equal to 999, hides the movement arrow.
		if (oldrank == rank || oldrank == 999)
		{
			mygui_ext.FindChild(go_item, "img_updown").SetActive(false);
		}
		else
		{
			// Down when an old rank exists and the new rank is larger: old 5 and new 8 shows
			// "icon_down". Old 5 and new 2, or old 0 and new 4, shows "icon_up".
			mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(go_item, "img_updown"), oldrank != 0 && rank >= oldrank ? "icon_down" : "icon_up");
		}
	}
	
	void SetMemberInfo(int sort_id, GameObject go_member, PackToplist.ToplistMember top)
	{
		GameObject ch_nick_text = null;
		GameObject score_text_member = null;
		GameObject gang_name_text = null;
		GameObject level_text_member = null;
		GameObject gang_icon = null, insignia_of_faction = null;
		
		GameObject sex_text = null;
		
		string gang_name_str = null;
		GameObject go_vip_text = null;
		
		GameObject go_btn_member = null;
		
		GameObject profIcon = null;
		
		string icon_name = null;
		
		// Placeholder row appended by UpdateMembersUI: every child is hidden except the load-more
		// button.
		if(top.ch_nick == "@more")
		{
			mygui_ext.SetChildsActive(go_member, false);
			mygui_ext.FindChild(go_member, "btn_ok").SetActive(true);
			
			return;
		}
		
		// 没有上榜
		if(top.gcid == 0)
		{
			mygui_ext.SetChildsActive(go_member, false);
			// Odd ranks show the background image, giving alternating stripes; rank 3 shows it,
			// rank 4 does not. The same rule is used for full rows below.
			mygui_ext.FindChild(go_member, "img_bg").SetActive(top.rank % 2 == 1);
			mygui_ext.SetActive(go_member, "rank", true, true);
			SetRankInfo(mygui_ext.FindChild(go_member, "rank"), top.rank, top.oldrank);
			
			GameObject go_empty = mygui_ext.FindChild(go_member, "label_empty");
			go_empty.SetActive(true);
			// An unoccupied slot still shows its rank and cup but replaces the member columns with
			// a styled empty-row text.
			mygui_ext.SetTextAndStyle(go_empty, Lang.GetString("12406"), TextStyleId.TS601);
			
			return;
		}
		
		// Rows are reused by the list, so a row that last showed a placeholder or an empty slot
		// has to be re-enabled here and its extra children hidden.
		mygui_ext.SetChildsActive(go_member, true);
		mygui_ext.FindChild(go_member, "btn_ok").SetActive(false);
		mygui_ext.FindChild(go_member, "label_empty").SetActive(false);
		SetRankInfo(mygui_ext.FindChild(go_member, "rank"), top.rank, top.oldrank);
		
		ch_nick_text = mygui_ext.FindChild(go_member, "nick_text");
		go_vip_text = mygui_ext.FindChild(go_member, "vip_text");
		level_text_member = mygui_ext.FindChild(go_member, "level_text");
		gang_name_text = mygui_ext.FindChild(go_member, "gang");
		score_text_member = mygui_ext.FindChild(go_member, "score_text");
		profIcon = mygui_ext.FindChild(ch_nick_text, "icon");
		
		// Members with no gang title get a localized fallback text, and the faction insignia is
		// shown only when a title exists.
		if(string.IsNullOrEmpty(top.gang_title))
		{
			gang_name_str = Lang.GetString("1668");
		}
		else
		{
			gang_name_str = top.gang_title;
		}
		
		gang_icon = mygui_ext.FindChild(gang_name_text, "icon");
		insignia_of_faction = mygui_ext.FindChild(gang_name_text, "insignia_of_faction");
		// Looked up with extra false arguments and checked for null before use in case 104, so it
		// may be absent from some row layouts.
		sex_text = mygui_ext.FindChild(go_member, "sex_text", false, false);
		go_btn_member = mygui_ext.FindChild(go_member, "btn_member");
		
		// Defaults before the switch: profession icon, VIP text, level column and gang icon start
		// hidden, and the cases below re-enable what each board needs.
		profIcon.SetActive(false);
		ch_nick_text.SetActive(true);
		go_vip_text.SetActive(false);
		mygui_ext.SetActiveIfNeed(go_btn_member, true);
		level_text_member.SetActive(false);
		gang_name_text.SetActive(true);
		gang_icon.SetActive(false);
		insignia_of_faction.SetActive(!string.IsNullOrEmpty(top.gang_title));
		
		icon_name = EntityUtils.GetProfIconName(top.prof);
		
		mygui_ext.FindChild(go_member, "img_bg").SetActive(top.rank % 2 == 1);
		
		// This dictionary lookup needs an entry for the current sort id; a missing key throws.
		PackToplist.B2C_TOPLIST_GET toplist_info = _toplist_ctrl.model.toplist_data[_cur_top_sort_id];
		// The row whose rank matches the player's own rank gets the highlight style, which only
		// cases 30 and 33 apply.
		TextStyleId text_style = toplist_info.my_rank == top.rank ? TextStyleId.TS701 : TextStyleId.TS301;
		
		switch(sort_id)
		{
            case 7:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetText(gang_name_text, gang_name_str);
                
                // The badge flag is true only when gang_type holds the value 1.
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                mygui_ext.SetText(score_text_member, top.tollgate_star.ToString());
                break;
            case 10:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetText(gang_name_text, gang_name_str);
                
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                mygui_ext.SetText(score_text_member, top.kill_player_num.ToString());
                break;
            case 13:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetText(gang_name_text, gang_name_str);
                
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                mygui_ext.SetText(score_text_member, top.hspeed_exp.ToString());
                break;
            case 14:
            case 32:
            case 34:
            case 101:
            case 152:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetText(gang_name_text, gang_name_str);
                
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                // A missing score prints 0 here, while cases 33, 53 and 55 use the nullable's
                // ToString, which prints an empty string when no value is set.
                mygui_ext.SetText(score_text_member, top.score.GetValueOrDefault().ToString());
                break;
            case 30:
                mygui_ext.SetTextAndStyle(ch_nick_text, top.ch_nick, text_style);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetTextAndStyle(gang_name_text, gang_name_str, text_style);
                
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                mygui_ext.SetTextAndStyle(score_text_member, top.level.ToString(), text_style);
                break;
            case 33:
                mygui_ext.SetTextAndStyle(ch_nick_text, top.ch_nick, text_style);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetTextAndStyle(gang_name_text, gang_name_str, text_style);
                
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                mygui_ext.SetTextAndStyle(score_text_member, top.score.ToString(), text_style);
                break;
            case 53:
            case 55:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                // For these boards the gang column shows the score and the score column is hidden,
                // matching the header layout set for 53 and 55 in SetToplistFieldName.
                mygui_ext.SetText(gang_name_text, top.score.ToString());
                mygui_ext.SetActiveIfNeed(score_text_member, false);
                mygui_ext.SetActiveIfNeed(go_btn_member, true);
                break;
            case 57:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetText(gang_name_text, gang_name_str);
                
                GangUtil.SetBageItem(insignia_of_faction, top.gang_badge_id.GetValueOrDefault(), top.gang_type.GetValueOrDefault() == 1 && top.gang_type != null, this);
                
                // The level replaces the gang title written above, so this board's gang column
                // shows the level and the fc value goes into the score column.
                mygui_ext.SetText(gang_name_text, top.level.ToString());
                mygui_ext.SetText(score_text_member, top.fc.ToString());
                mygui_ext.SetActiveIfNeed(go_btn_member, false);
                break;
            case 104:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                // This board uses the level column for fight capacity, hides the gang column and
                // shows a gender text chosen from the gender value 1 or any other value.
                mygui_ext.SetTextAndActive(level_text_member, top.fight_capacity.GetValueOrDefault().ToString());
                mygui_ext.SetActiveIfNeed(gang_name_text, false);
                mygui_ext.SetActiveIfNeed(go_btn_member, false);
                mygui_ext.SetText(score_text_member, top.flower_num.ToString());
                
                if(sex_text != null)
                {
                    mygui_ext.SetTextAndActive(sex_text, Lang.GetString(top.gender == 1 ? "12355" : "12333"));
                }
                break;
            case 153:
            case 154:
                mygui_ext.SetText(ch_nick_text, top.ch_nick);
                mygui_ext.SetSpriteAndActive(profIcon, icon_name);
                mygui_ext.SetText(gang_name_text, top.level.ToString());
                mygui_ext.SetText(score_text_member, top.fc.ToString());
                mygui_ext.SetActiveIfNeed(go_btn_member, false);
                break;
            default:
                
                break;
		}
	}
	
	/// <summary>
	/// Writes localized column titles into the header for the given board; for some boards it hides
	/// a column instead of labelling it.
	/// </summary>
	void SetToplistFieldName(int sort_id, GameObject go_member_head)
	{
		GameObject nick_text_head = mygui_ext.FindChild(go_member_head, "nick_text");
		GameObject level_text_head = mygui_ext.FindChild(go_member_head, "level_text");
		GameObject score_text_head = mygui_ext.FindChild(go_member_head, "score_text");
		GameObject gang_name_text = mygui_ext.FindChild(go_member_head, "gang_text");
		
		Log.LogInfo("SetToplistFieldName {0}", sort_id);
		
		switch(sort_id)
		{
            case 7:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1466"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1616"));
                break;
            case 10:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1466"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1313"));
                break;
            case 13:
            case 14:
            case 32:
            case 34:
            case 101:
            case 152:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1466"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1721"));
                break;
            case 30:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1466"));
                mygui_ext.SetText(score_text_head, Lang.GetString("229300"));
                break;
            case 33:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1466"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1725"));
                break;
            case 53:
            case 55:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1721"));
                score_text_head.SetActive(false);
                break;
            case 57:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1721"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1466"));
                gang_name_text.SetActive(false);
                break;
            case 104:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("1742"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1731"));
                mygui_ext.SetText(gang_name_text, Lang.GetString("1622"));
                break;
            case 153:
            case 154:
                mygui_ext.SetText(nick_text_head, Lang.GetString("1612"));
                mygui_ext.SetText(level_text_head, Lang.GetString("229300"));
                mygui_ext.SetText(score_text_head, Lang.GetString("1742"));
                gang_name_text.SetActive(false);
                break;
            default:
                break;
		}
	}
	
	/// <summary>
	/// Builds the self-rank text: the player's own value for the current board, followed by the
	/// rank title in brackets, all coloured with TS701 and wrapped in a per-board format string. A
	/// rank of 0 or less uses the not-ranked title; an unhandled sort id returns an empty string.
	/// </summary>
	string GetMyRankInfo(int my_rank)
	{
		string info = "";
		
		string my_title;
		if(my_rank <= 0)
		{
			my_title = Lang.GetString("1467");
		}
		else
		{
			my_title = Lang.GetString("1462", my_rank);
		}
		
		// The tips image is hidden first, and only cases 10, 14 and 104 show it again, so it never
		// stays visible after switching boards.
		GameObject go_tips = base.FindChild("img_tips");
		go_tips.SetActive(false);
		
		switch(_cur_top_sort_id)
		{
            case 7:
				int tollgate_star = PluginMM.tollgate.GetChaptersTotalStar();
                info = Lang.GetString("1635", HtmlUtils.SetColor(tollgate_star + "(" + my_title + ")", TextStyleId.TS701));
                break;
            case 10:
                info = Lang.GetString("1700", HtmlUtils.SetColor(PluginMM.role.model.GetTodayKillPlayerNum() + "(" + my_title + ")", TextStyleId.TS701));
                go_tips.SetActive(true);
                break;
            case 13:
                Dictionary<int, PackToplist.B2C_TOPLIST_GET> toplist_data = PluginMM.toplist.model.toplist_data;
                PackToplist.B2C_TOPLIST_GET cur_top_info;
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.zuoqi.model.ch_info.exp + "(" + my_title + ")", TextStyleId.TS701));
                // The next update time is appended on a second line only when the model holds a
                // non-null entry for this board; next_up_time is cast to long and treated as a
                // timestamp.
                if (toplist_data.TryGetValue(_cur_top_sort_id, out cur_top_info) && cur_top_info != null)
                {
                    info = info + "\n" + Lang.GetString("12054", TimeUtils.Format_DateTime(TimeUtils.GetTimeFromStamp((long)cur_top_info.next_up_time)));
                }
                break;
            case 14:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.achieve.model.my_achieve_value + "(" + my_title + ")", TextStyleId.TS701));
                go_tips.SetActive(true);
                break;
            case 30:
                int vtop_my_total_vgold = PluginMM.ope_act_comm.model.vtop_my_total_vgold;
                info = Lang.GetString("1644", HtmlUtils.SetColor(vtop_my_total_vgold + "(" + my_title + ")", TextStyleId.TS701));
                break;
            case 32:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.getPet.model.goldegg_myscore + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 33:
                int ctop_my_total_cgold = PluginMM.ope_act_comm.model.ctop_my_total_cgold;
                info = Lang.GetString("12370", HtmlUtils.SetColor(ctop_my_total_cgold + "(" + my_title + ")", TextStyleId.TS701));
                break;
            case 34:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.redgoddess.model.my_score + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 53:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.christmas.model.snow_myscore + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 55:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.opewine.model.snow_myscore + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 57:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.shoot.model.myscore + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 101:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.globalarena.model.getMyscore() + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 104:
                {
                    int con = 0;
                    // Before the charm model has the player's own info, the given count falls back
                    // to 0.
                    if (  PluginMM.global_charm.model.my_info == null)
                        con = 0;
                    else
                	    con = PluginMM.global_charm.model.my_info.givenum;
                	info = Lang.GetString("12414", HtmlUtils.SetColor(con + "(" + my_title + ")", TextStyleId.TS701));
                	go_tips.SetActive(true);
                	break;
                }
            case 152:
                info = Lang.GetString("1632", HtmlUtils.SetColor(PluginMM.zuoqi.model.ch_info.horse_score + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                // This board always adds a second localized line below the score.
                info = info + "\n" + Lang.GetString("12480");
                break;
            case 153:
                info = Lang.GetString("1644", HtmlUtils.SetColor(PluginMM.opeActivity.model.mycharge_gold + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            case 154:
				var mycost_gold = PluginMM.opeActivity.model.mycost_gold;
                info = Lang.GetString("1648", HtmlUtils.SetColor(mycost_gold + "(" + my_title + ")", TextStyleId.TS701));
                mygui_ext.SetActiveIfNeed(go_tips, false);
                break;
            default:
                break;
		}
		
		// Empty when the sort id matched no case; UpdateSelfTopInfoUI still writes it, clearing
		// the text.
		return info;
	}
}
