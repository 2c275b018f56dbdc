/*
 * Drives the chapter-and-stage tab of the tollgate panel. It fills a chapter list, the stage
 * buttons of the selected chapter, that chapter's star-reward boxes, a raid cooldown timer and a
 * tollgate_bx shortcut button. OnInit subscribes to model events and OnTerm removes the same
 * subscriptions. Most refreshes go through UpdateUI, where UpdateChaptersUI must run first: it
 * chooses _cur_sel_chapter_id, and the stage and reward updates look that id up in ChaptersMap and
 * TollgateChapterBaseMap. Chapter and tab red flags are recomputed from the same chapter data by
 * AddDelRedFlag.
 */
using UnityEngine;
using Random = UnityEngine.Random;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine.UI;
using mygui2;
using entity;

class TollgateListLogic : UiLogicSelTab
{
    /// <summary>
    /// Source of the chapter list and map, raid cooldown, red-flag ids and outgoing fetch requests
    /// used throughout.
    /// </summary>
    TollgateControl _tollgate_ctrl;
    GuiSceneRoom _ui_room;
    /// <summary>
    /// Set by UpdateChaptersUI, OnChange and OnSelSubTab; it must name a chapter present in both
    /// maps before the stage or reward refresh runs.
    /// </summary>
    private int _cur_sel_chapter_id;
    private int _cur_sel_scene_id;						// 在关卡界面请求战斗用到
    /// <summary>
    /// 1-based reward box number, read from the data on the clicked box's parent, which
    /// UpdateChapterRewardsUI sets with SetData(chapter_group_tog, i).
    /// </summary>
    private int _cur_sel_reward_order_by;
    /// <summary>
    /// Copied from the fetch button's data; UpdateChapterRewardsUI sets that data to 1 only for a
    /// box whose star threshold is reached and that is not yet fetched.
    /// </summary>
    private bool _is_en_fetch_reward;
	public int CurSelSceneId
	{
		get {return _cur_sel_scene_id;}
	}
	/// <summary>
	/// Runs RefreshTimesTimer for the cooldown label; OnHide stops it.
	/// </summary>
	private Task _second_run_task = new Task();

	#region 重写父类接口
	/// <summary>
	/// Handlers are attached before the chapter info request, so they are already in place for any
	/// update that request leads to.
	/// </summary>
	override protected void OnInit()
	{
		_tollgate_ctrl.model.ChapterListUpdateEvent += OnChapterListUpdate;
		_tollgate_ctrl.model.ChapterUpdateEvent += OnChapterUpdate;
		_tollgate_ctrl.model.TollgateRaidInfoUpdateEvent += OnTollgateRaidInfoUpdate;
		_tollgate_ctrl.model.RedFlagInfoEvent += OnGetRedFlagInfo;
		PluginMM.tollgate_bx.model.TollgateBXAttackedEvent += TollgateBXAttackedEvent;
		PluginMM.tollgate_bx.model.TollgateBXDiscoverEvent += TollgateBXDiscoverEvent;
		_tollgate_ctrl.GetTollgateChapterInfo();
	}
	
	/// <summary>
	/// Refreshes everything and scrolls the stage map to the next stage. It then applies a sub-tab
	/// the parent panel asked for.
	/// </summary>
	override protected void OnShow()
	{
		UpdateUI (true, false);
		TollgateMainPanel parent = base.GetParentLogic () as TollgateMainPanel;

		if(string.IsNullOrEmpty(parent.sel_sub_tab_name))	// 一般从关闭的时候跳转至关卡页签才会出现没有选择子页签的情况
			return;
		SelSubTab(parent);
	}

	/// <summary>
	/// Removes exactly the handlers OnInit added, so the models stop calling into this logic after
	/// it is terminated.
	/// </summary>
	override protected void OnTerm()
	{
		_tollgate_ctrl.model.ChapterListUpdateEvent -= OnChapterListUpdate;
		_tollgate_ctrl.model.ChapterUpdateEvent -= OnChapterUpdate;
		_tollgate_ctrl.model.TollgateRaidInfoUpdateEvent -= OnTollgateRaidInfoUpdate;
		_tollgate_ctrl.model.RedFlagInfoEvent -= OnGetRedFlagInfo;
		PluginMM.tollgate_bx.model.TollgateBXAttackedEvent -= TollgateBXAttackedEvent;
		PluginMM.tollgate_bx.model.TollgateBXDiscoverEvent -= TollgateBXDiscoverEvent;
		if (_ui_room != null) 
		{
			_ui_room.Destroy ();
			_ui_room = null;
		}
	}
	/// <summary>
	/// RefreshTimesTimer also ends on its own once Visible is false; stopping the task here ends it
	/// at once.
	/// </summary>
	override protected void OnHide()
	{
		_second_run_task.Stop ();
	}
	/// <summary>
	/// Dispatches on the clicked widget's id; _cur_sender is the widget that raised the click.
	/// </summary>
	override protected void OnClick(string id)
	{
        // Every stage button is named "tollgate_btn_N", and SetTollgateItemData attaches its
        // SceneBase as data.
        if (id.IndexOf ("tollgate_btn_") == 0)
        {
			_cur_sel_scene_id = (mygui_ext.GetData (_cur_sender.gameObject) as SceneBase).id;
			SceneBase scene_base = DB.SceneBaseMap [_cur_sel_scene_id];
			// Level gate: with ch_level 30 and role level 29, a tip is shown instead of the raid
			// panel.
			if (scene_base.ch_level <= PluginMM.role.model.role.level)
			{
				TollgateRaidPanel dialog = _tollgate_ctrl.ShowTollgateRaidPanel(_cur_sel_scene_id);
				dialog.SetParentPanel(this);
			}
			else
			{
				NoticeControl notice = BaseMM.notice;
				notice.ShowTip(Lang.GetString("tollgate_open_level_limit", scene_base.ch_level), false, false);
			}
        }
		else if(id == "fetch_reward_btn")
		{
			_cur_sel_reward_order_by = Convert.ToInt32 (mygui_ext.GetData (_cur_sender.transform.parent.gameObject));
			// The button's data is 1 for a fetchable box and 0 otherwise, so a locked box still
			// opens the panel, just not enabled for fetching.
			_is_en_fetch_reward = Convert.ToInt32 (mygui_ext.GetData (_cur_sender)) == 1;
			List<EquipItem> equips = TollgateUtils.GetChapterRewardEquips (_cur_sel_chapter_id, _cur_sel_reward_order_by);
			// The required star count comes from GetChapterRewardNeedStar, e.g. box 2 shows 15.
			string desc = Lang.GetString ("chapter_reward_need_star", GetChapterRewardNeedStar (_cur_sel_reward_order_by) + " star");
			CommonRewardPanel.ShowSimplePanel ("", equips, OnConfirmFetchReward, _is_en_fetch_reward, desc, PanelDepth.Top);
		}
		else if (id == "show_reward_btn")
		{
			_cur_sel_reward_order_by = Convert.ToInt32 (mygui_ext.GetData (_cur_sender.transform.parent.gameObject));
			List<EquipItem> equips = TollgateUtils.GetChapterRewardEquips (_cur_sel_chapter_id, _cur_sel_reward_order_by);
			string desc = Lang.GetString ("chapter_reward_need_star", GetChapterRewardNeedStar (_cur_sel_reward_order_by) + " star");
			CommonRewardPanel.ShowRewardPanel ("", equips, desc, Lang.GetString ("btn_fetch_reward_show"), false, OnConfirmFetchReward, true);
		} 
		else if (id == "back_btn")
		{
			// Leaves to the previous scene, then plays the root panel's hide animation.
			PluginMM.scene.MoveToLastScene();
			(GetRootLogic() as MyPanel2).PlayHide();
		}
		else if (id == "rank_btn")
		{
			PluginMM.toplist.ShowToplistCommonPanel(7);
		}
        else if (id == "tollgate_bx_btn")
        {
        	PackTollgateBX.TollgateBXIns temp_info = PluginMM.tollgate_bx.model.tollgate_bx_ins;
			// Same hide rule as UpdateTollgateBXBtn: no instance, hp at or below zero, or already
			// attacked hides the button and skips the panel.
			if (temp_info == null || temp_info.hp <= 0 || PluginMM.tollgate_bx.model.is_attacked)
			{
				mygui_ext.SetActiveIfNeed (FindChild ("tollgate_bx_btn", false, true), false);
				return;
			}
			PluginMM.tollgate_bx.ShowTollgateBXPanel ();
        }
	}

	override protected void OnChange(string id)
	{
		if (id == "left_base_panel")
		{
			// Takes the TollgateChapter that SetChapterItemData attached to the selected toggle.
			// The refresh scrolls the stage map because is_no_scroll_move defaults to false.
			_cur_sel_chapter_id = (mygui_ext.GetData(_cur_sender.GetComponent<ToggleGroup>().GetFirstSelected())
			                       as TollgateChapter).chapter_id;
			UpdateTollgatesUI ();
			UpdateChapterRewardsUI();
		}
	}

	#endregion
	#region service
	void TollgateBXAttackedEvent()
	{
		// While hidden nothing is redrawn; the UpdateUI call in OnShow brings the button up to
		// date.
		if (!Visible)
			return;
		UpdateTollgateBXBtn ();
	}
	void TollgateBXDiscoverEvent(bool add)
	{
		if (!Visible)
			return;
		UpdateTollgateBXBtn ();
	}
	void OnChapterListUpdate()
	{
		// UpdateUI returns early when hidden, but the red flags are still recomputed.
		UpdateUI ();
		AddDelRedFlag ();
	}
	void OnChapterUpdate(int chapter_id)
	{
		// The chapter id is not used. The whole view is redrawn while the stage map keeps its
		// scroll position.
		UpdateUI (false, true);
		AddDelRedFlag ();
	}
	void OnTollgateRaidInfoUpdate()
	{
		if (!Visible)
			return;
		UpdateCoolTimeUI ();
	}

	void OnConfirmFetchReward()
	{
		// Three outcomes: a box that cannot be fetched shows a tip, non-positive ids are logged,
		// and otherwise the fetch request is sent.
		if (!_is_en_fetch_reward)
		{
			NoticeControl notice = BaseMM.notice;
			notice.ShowTip(Lang.GetString("no_reward_can_fetch", GetChapterRewardNeedStar(_cur_sel_reward_order_by)), false, false);
			return;
		}
		bool is_no_reward = _cur_sel_chapter_id <= 0 || _cur_sel_reward_order_by <= 0;
		if (is_no_reward)
		{
			Log.LogError ("回到NPC 对话界面", _cur_sel_chapter_id, _cur_sel_reward_order_by);
			return;
		}
		_tollgate_ctrl.model.SendFetchChapterReward (_cur_sel_chapter_id, _cur_sel_reward_order_by);
	}
	
	void OnGetRedFlagInfo()
	{
		AddDelRedFlag ();
	}

	#endregion
	#region function and other func
	
	void UpdateUI(bool is_show = false, bool is_no_scroll_move = false)
	{
		// Every sub-update reads UI children, so nothing runs while the tab is hidden.
		if (!Visible)
			return;
		SceneBase scene_base_info = DB.SceneBaseMap [PluginMM.scene.model.scene_id];
		// force_btn is shown only when the current scene's scene_sort_id is 3.
		mygui_ext.SetActive (gameObject, "force_btn", scene_base_info.scene_sort_id == 3, false);
		// An empty chapter list leaves no valid chapter to select, so the stage, cooldown, reward
		// and button updates are skipped.
		if (!UpdateChaptersUI())
			return;
		UpdateTollgatesUI (is_show, is_no_scroll_move);
		UpdateCoolTimeUI ();
		UpdateChapterRewardsUI ();
		UpdateTollgateBXBtn ();
	}
	/// <summary>
	/// Builds the chapter list and settles which chapter is selected. It returns false only when
	/// the model has no chapters.
	/// </summary>
	bool UpdateChaptersUI()
	{
		List<TollgateChapter> list = _tollgate_ctrl.model.ChapterList;
		if (list.Count == 0)
			return false;

		int last_open_chapter_id = 0;
		List<TollgateChapter> items = new List<TollgateChapter>();
		for(int i = 0; i < list.Count; i++)
		{
			TollgateChapter chapter = list[i];
			TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[chapter.chapter_id];
			// A chapter that has a func_open_id which is not open is left out entirely, not shown
			// as locked.
			if(chapter_base.func_open_id != 0 && !IsFuncOpen (chapter_base.func_open_id))
				continue;

			// Inserting at 0 reverses the model order. The first locked chapter is still added,
			// shown locked, and the loop stops there. Example: A, B open and C locked give items
			// C, B, A, with last_open_chapter_id = B.
			items.Insert(0, chapter);
			if(!_tollgate_ctrl.model.isChapterOpen (chapter_base))
				break;
			last_open_chapter_id = chapter.chapter_id;
		}

		GameObject go_list = FindChild ("left_base_panel", false, true);
		UnityEngine.UI.List list_script = go_list.GetComponent<UnityEngine.UI.List>();
		// Each item is bound through SetChapterItemData, which names it "chapter_item_<id>";
		// SelectItemById below matches on that name.
		list_script.UpdateItems<TollgateChapter>(items, SetChapterItemData, 0);
		ToggleGroup tog_group = go_list.GetComponent<ToggleGroup>();
		Toggle sel_tog = tog_group.GetFirstSelected();

		// With no open chapter, the toggle's current selection, if any, is kept.
		if(last_open_chapter_id <= 0)
		{
			if(sel_tog != null)
				_cur_sel_chapter_id = (mygui_ext.GetData(sel_tog) as TollgateChapter).chapter_id;
			return true;
		}

		// Once chapters have been received, a user-selected chapter that is still open is kept;
		// otherwise the selection jumps to the last open chapter.
		bool is_recv = sel_tog != null && _tollgate_ctrl.model.is_recv_chapters;
		if(is_recv)
		{
			TollgateChapter sel_chapter = mygui_ext.GetData(sel_tog) as TollgateChapter;
			TollgateChapterBase sel_chapter_base = DB.TollgateChapterBaseMap[sel_chapter.chapter_id];
			if(_tollgate_ctrl.model.isChapterOpen (sel_chapter_base))
			{
				_cur_sel_chapter_id = sel_chapter.chapter_id;
				return true;
			}
		}
		_cur_sel_chapter_id = last_open_chapter_id;
		tog_group.SelectItemById("chapter_item_" + last_open_chapter_id);
		return true;
	}
	
	/// <summary>
	/// Styles one chapter entry as open or locked and attaches the chapter as the item's data for
	/// later selection lookups.
	/// </summary>
	void SetChapterItemData(GameObject chapter_item, TollgateChapter item_data)
	{
		TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap [item_data.chapter_id];
		chapter_item.name = "chapter_item_" + item_data.chapter_id;
		mygui_ext.SetData(chapter_item, item_data);
		GameObject lock_lbl = mygui_ext.FindChild (chapter_item, "chapter_lock/lock_lbl");
		string lock_desc = "";
		GameObject res_sp = mygui_ext.FindChild(chapter_item, "default_res");
		mygui_ext.SetSprite(res_sp, "default_res"+chapter_base.res_id);
		bool is_open = _tollgate_ctrl.model.isChapterOpen (chapter_base, out lock_desc);
		Toggle tog = chapter_item.GetComponent<Toggle> ();

		if (is_open) 
		{
			tog.interactable = true;
			mygui_ext.FindChild (chapter_item, "star_lbl").SetActive (true);
			mygui_ext.FindChild (chapter_item, "icon").SetActive (true);
			lock_lbl.SetActive (false);

			// Star total is stages times the maximum difficulty: 10 stages at difficulty 3 give
			// 30, shown as e.g. "18/30".
			int total_star = chapter_base.tollgate_num * TollgateUtils.GetTollgateMaxDifficuity(item_data.chapter_id);
			mygui_ext.SetText(mygui_ext.FindChild (chapter_item, "star_lbl"), item_data.star + "/" + total_star);
			ugui_ext.SetGray (res_sp.GetComponent<Image>(), false);

			GameObject chapter_name = mygui_ext.FindChild (chapter_item, "chapter_name/name");
			mygui_ext.SetTextAndStyle (chapter_name, chapter_base.title, TextStyleId.Normal);
		} 
		else 
		{
			mygui_ext.FindChild (chapter_item, "star_lbl").SetActive (false);
			mygui_ext.FindChild (chapter_item, "icon").SetActive (false);
			// lock_desc comes from the out parameter of isChapterOpen and explains why the chapter
			// is locked.
			mygui_ext.SetTextAndStyle (lock_lbl, lock_desc, TextStyleId.Disable);
			tog.interactable = false;
			ugui_ext.SetGray (res_sp.GetComponent<Image>(), true);

			GameObject chapter_name = mygui_ext.FindChild (chapter_item, "chapter_name/name");
			mygui_ext.SetTextAndStyle (chapter_name, chapter_base.title, TextStyleId.Disable);
		}
	}

	/// <summary>
	/// Stage buttons are fixed children "tollgate_btn_1".."tollgate_btn_N"; their scene ids run
	/// consecutively from start_tollgate_id.
	/// </summary>
	void UpdateTollgatesUI(bool is_show = false, bool is_no_scroll_move = false)
	{
		GameObject tollgate_panel = FindChild ("tollgate_panel", false, true);
		TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[_cur_sel_chapter_id];
		TollgateChapter chapter = _tollgate_ctrl.model.ChaptersMap[_cur_sel_chapter_id];

		int need_down_tollgate_num = chapter_base.tollgate_num;
		GameObject go_res_pic = FindChild ("tollgate_bg", false, true);
		if(chapter_base.big_res_id <= 0)
			mygui_ext.SetRawImage(go_res_pic, "default_bg");
		else
			mygui_ext.SetRawImage(go_res_pic, chapter_base.big_res_id+"");

		int last_pass_id = TollgateUtils.GetLastPassTollgateId(chapter);
		// Capping keeps the scroll target below within the N buttons once every stage is passed.
		if(last_pass_id > need_down_tollgate_num)
			last_pass_id = need_down_tollgate_num;
		
		int level = PluginMM.role.model.role.level;
		GameObject go_lines = mygui_ext.FindChild(tollgate_panel, "panel", false, true);
		for(int i = 0; i < need_down_tollgate_num; i++)
		{
			string item_name = "tollgate_btn_" + (i+1);
			int scene_id = chapter_base.start_tollgate_id + i;
			SceneBase tollgate_scene_base = DB.SceneBaseMap[scene_id];
			GameObject go_item = mygui_ext.FindChild(tollgate_panel, item_name, false, true);
			SetTollgateItemData(go_item, chapter, chapter_base, tollgate_scene_base);
			bool is_open = false;
			Button btn = go_item.GetComponent<Button>();
			// Index i is 0-based, so last_pass_id 3 enables buttons 1 to 4. Button 4 is the next
			// stage after the third. An enabled button is still greyed when its ch_level exceeds
			// the role level.
			if(last_pass_id >= i)
			{
				btn.enabled = true;
				if(tollgate_scene_base.ch_level <= level)
				{
					ugui_ext.SetGray(go_item.GetComponent<Image>(), false);
					is_open = true;
				}
				else
					ugui_ext.SetGray(go_item.GetComponent<Image>(), true);
			}
			else
			{
				btn.enabled = false;
				ugui_ext.SetGray(go_item.GetComponent<Image>(), true);
			}

			// The first stage has no path leading into it; "pos<i>_with_child" holds the path dots
			// that lead to button i+1.
			if(i <= 0)
				continue;
			RectTransform[] temp_parent_rts = mygui_ext.GetChildArr(mygui_ext.FindChild(go_lines, "pos"+i+"_with_child", false, true).transform);
			for(int j = 0; j < temp_parent_rts.Length; j++)
			{
				RectTransform pos_rt = temp_parent_rts[j];
				// The path dots are lit only when the stage they lead to is both reached and
				// within the role's level.
				mygui_ext.SetSprite(pos_rt.gameObject, is_open ? "pic_bg_xuanzk" : "icon_xiaoyun_bg");
			}
		}

		// Example: N = 10 and last_pass_id 3 scroll to tollgate_btn_4; with every stage passed the
		// target is tollgate_btn_10.
		int target_index = last_pass_id < need_down_tollgate_num ? last_pass_id + 1 : need_down_tollgate_num;
		if(is_no_scroll_move)
			return;
		FindChild<ScrollRect> ("tollgate_scroll", false, true).MoveToTargetNow (mygui_ext.FindChild (tollgate_panel, "tollgate_btn_" + target_index, false, true), true, true);
	}
	
	/// <summary>
	/// Sets one stage button's title, boss or normal icon and star slots, then attaches the
	/// SceneBase that OnClick reads back.
	/// </summary>
	void SetTollgateItemData(GameObject tollgate_item, TollgateChapter chapter, TollgateChapterBase chapter_base, SceneBase tollgate_scene_base)
	{
		mygui_ext.SetText(mygui_ext.FindChild(tollgate_item, "name"), tollgate_scene_base.title);
		mygui_ext.SetSprite(tollgate_item, tollgate_scene_base.is_boss_tollgate == 1 ? "icon_tollgate_boss" : "icon_tollgate_normal");
		tollgate_item.GetComponent<Image>().SetNativeSize();
		int star = _tollgate_ctrl.GetTollgateStar(tollgate_scene_base);
		GameObject go_stars = mygui_ext.FindChild(tollgate_item, "panel", false, true);
		for(int i = 1; i <= 3; i++)
		{
			GameObject go_star = mygui_ext.FindChild(go_stars, "star" + i, false, true);
			GameObject go_star_gray = mygui_ext.FindChild(go_stars, "star" + i + "/star" + i + "_gray", false, true);
			// Chapter 301 shows one star slot and 302 shows two; other chapters show three.
			if(chapter.chapter_id == 301)
				go_star.SetActive(i == 1);
			else if(chapter.chapter_id == 302)
				go_star.SetActive(i <= 2);
			else
				go_star.SetActive(true);
			// The grey overlay covers slots above the earned count: 2 stars grey only star3.
			go_star_gray.SetActive(i > star);
		}
		mygui_ext.SetData(tollgate_item, tollgate_scene_base);
	}
	void UpdateCoolTimeUI()
	{
		int cd_expire = _tollgate_ctrl.model.tollgate_raid_info.cd_expire;
		// cd_expire is compared in seconds, so the millisecond server time is divided by 1000.
		bool is_cd_over = cd_expire <= TimeUtils.GetServerTimeMs() / 1000;
		if (is_cd_over)
		{
			FindChild("cd_time_panel", false, true).SetActive(false);
			return;
		}

		FindChild("cd_time_panel", false, true).SetActive(true);
		_second_run_task.Start(RefreshTimesTimer(cd_expire));
	}
	
	/// <summary>
	/// Draws the selected chapter's star progress bar and reward boxes. Boxes need 10, 15, 20, 25
	/// and 30 stars.
	/// </summary>
	void UpdateChapterRewardsUI()
	{
		TollgateChapter chapter = _tollgate_ctrl.model.ChaptersMap [_cur_sel_chapter_id];
		TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[_cur_sel_chapter_id];

		int star = chapter.star;
		List<int> fetched_order_bys = chapter.fetched_order_bys;
		GameObject clip_slider = FindChild ("reward_progress", false);
		bool is_mijing = _cur_sel_chapter_id == 301;
		bool is_double_box = _cur_sel_chapter_id == 302;
		int[] has_wings = chapter_base.rewards_has_wing;
		// With maximum difficulty 3 the bar's full value is 30, the last box's threshold; 18 stars
		// give 0.6.
		float ratio = ((float)star) / (float)(TollgateUtils.GetTollgateMaxDifficuity (_cur_sel_chapter_id) * 10);
		mygui_ext.FindChild<ClipSlider> (clip_slider, "progress_b", false, true).Value = ratio;

		// Effect tasks from the previous draw are stopped first, because boxes are re-evaluated
		// and a fetched box must lose its effect.
		for(int i = 1; i <= 5; i++)
			base.StopTask("reward_box_effect_" + i);

		GameObject reward_group = FindChild("reward_group");
		for(int i = 1; i <= 5; i++)
		{
			GameObject chapter_group_tog = mygui_ext.FindChild(reward_group, "reward_group"+i, false);
			chapter_group_tog.SetActive(true);
			GameObject fetch_reward_btn = mygui_ext.FindChild(chapter_group_tog, "fetch_reward_btn", false);
			GameObject go_icon = mygui_ext.FindChild(chapter_group_tog, "icon", false);
			GameObject show_reward_btn = mygui_ext.FindChild(chapter_group_tog, "show_reward_btn", false);
			mygui_ext.SetData(fetch_reward_btn, 0);
			mygui_ext.SetActive(reward_group, "item", false, true);
			mygui_ext.SetActive(reward_group, "jewel_boxs", false, true);

			// The wing look reads rewards_has_wing[i-1] and is false when the array is missing or
			// too short.
			bool is_has_wing = has_wings != null && i <= has_wings.Length ? has_wings[i-1] == 1 : false;
			// Chapter 301 replaces the five groups with the single "item" box.
			if(is_mijing)
			{
				mygui_ext.SetChildsActive(reward_group, false);
				chapter_group_tog = mygui_ext.FindChild(reward_group, "item", false);
				fetch_reward_btn = mygui_ext.FindChild(chapter_group_tog, "fetch_reward_btn", false);
				go_icon = mygui_ext.FindChild(chapter_group_tog, "icon", false);
				show_reward_btn = mygui_ext.FindChild(chapter_group_tog, "show_reward_btn", false);
				chapter_group_tog.SetActive(true);
			}
			else if(is_double_box)
			{
				mygui_ext.SetChildsActive(reward_group, false);
				mygui_ext.SetActive(reward_group, "jewel_boxs", true, true);
				chapter_group_tog = mygui_ext.FindChild(reward_group, "jewel_box_"+i, false);
				fetch_reward_btn = mygui_ext.FindChild(chapter_group_tog, "fetch_reward_btn", false);
				go_icon = mygui_ext.FindChild(chapter_group_tog, "icon", false);
				show_reward_btn = mygui_ext.FindChild(chapter_group_tog, "show_reward_btn", false);
			}

			mygui_ext.SetSprite(fetch_reward_btn, is_has_wing ? "icon_box_wing" : "icon_box");
			mygui_ext.SetSprite(show_reward_btn, is_has_wing ? "icon_box_bg_wing" : "icon_box_bg");
			// Reached and fetched shows the view button. Reached and unfetched shows the fetch
			// button with its effect and data 1. Unreached shows a greyed fetch button.
			if(star >= GetChapterRewardNeedStar(i))
			{
				bool is_fetch_reward = fetched_order_bys == null ? false : fetched_order_bys.IndexOf(i) != -1;
				if(is_fetch_reward)
				{
					show_reward_btn.SetActive(true);
					fetch_reward_btn.SetActive(false);
					ugui_ext.SetGray(go_icon.GetComponent<Image>(), false);
				}
				else
				{
					show_reward_btn.SetActive(false);
					fetch_reward_btn.SetActive(true);
					ugui_ext.SetGray(go_icon.GetComponent<Image>(), false);
					base.StartTask("reward_box_effect_" + i, PlayEffectRewardBoxEnOpen(fetch_reward_btn, is_has_wing));
					mygui_ext.SetData(fetch_reward_btn, 1);
				}
			}
			else
			{
				show_reward_btn.SetActive(false);
				fetch_reward_btn.SetActive(true);
				ugui_ext.SetGray(go_icon.GetComponent<Image>(), true);
			}
			// The container carries the box number that OnClick reads from the button's parent.
			mygui_ext.SetData(chapter_group_tog, i);

			// Stops after one box for chapter 301 and after three for chapter 302.
			if(is_mijing || (is_double_box && i >= 3))
				return;
		}
	}

	void UpdateTollgateBXBtn()
	{
		GameObject btn = FindChild ("tollgate_bx_btn");
		PackTollgateBX.TollgateBXIns temp_info = PluginMM.tollgate_bx.model.tollgate_bx_ins;
		if (temp_info == null || temp_info.hp <= 0 || PluginMM.tollgate_bx.model.is_attacked)
		{
			mygui_ext.SetActiveIfNeed (btn, false);
		}
		else
		{
			mygui_ext.SetActiveIfNeed (btn, true);

			// The label text is produced by GetTimeoutText.
			mygui_ext.SetDynText (mygui_ext.FindChild<Text>(btn, "time/text"), GetTimeoutText, null, 0.5f);
		}
	}
	/// <summary>
	/// Remaining time is bx_expire_time minus server seconds. At zero or below it returns the
	/// literal key string "tollgate_bx_time_out".
	/// </summary>
	static string GetTimeoutText (object text, object data) 
	{
		int remain_end_time = PluginMM.tollgate_bx.model.bx_expire_time;
		int remain = remain_end_time - TimeUtils.GetServerTimeSec ();
		string ret_text = remain > 0 ? TimeUtils.Format_Time_By_Seconds (remain, true) : "tollgate_bx_time_out"; 
		return ret_text;
	}

	/// <summary>
	/// Rewrites the cooldown label while the tab is visible, yielding 1000 between passes. It hides
	/// the panel and ends once the remaining seconds reach zero.
	/// </summary>
	public IEnumerator RefreshTimesTimer(long cd_expire)
	{
		while(Visible)
		{
			long cur_secs = TimeUtils.GetServerTimeMs() / 1000;
			int secs = (int)(cd_expire - cur_secs);
			GameObject panel = FindChild("cd_time_panel");
			if(secs > 0)
			{
				string time_text = TimeUtils.Format_Time_By_Seconds(secs, false);
				mygui_ext.SetText(mygui_ext.FindChild(panel, "fire_time_lbl"), time_text);
				yield return 1000;
			}
			else
			{
				panel.SetActive(false);
				yield break;
			}
		}
	}
	
#region 红点自动管理
	/// <summary>
	/// Does nothing unless function 42 is open.
	/// </summary>
	void AddDelRedFlag()
	{
		if (!PluginMM.func_open.IsFuncOpen(42))
			return;

		bool is_can = false;
		List<TollgateChapter> list = _tollgate_ctrl.model.ChapterList;
		if(list.Count != 0)
		{
			for(int j = 0; j < list.Count; j++)
			{
				TollgateChapter chapter = list[j];
				int star = chapter.star;
				List<int> fetched_order_bys = chapter.fetched_order_bys;
				bool is_chapter_can = false;
				for(int i = 1; i <= 5; i ++)
				{
					// Boxes below their threshold count as fetched, so a chapter is flagged only
					// when a reached box is unfetched. At 17 stars with box 1 fetched, box 2 (15)
					// raises the flag.
					bool is_fetched = star < GetChapterRewardNeedStar(i) ? true : (fetched_order_bys == null ? false : fetched_order_bys.Contains(i));
					if (!is_fetched)
					{
						is_chapter_can = true;
						is_can = true;
						break;
					}
				}
				if (is_chapter_can)
					UILogic.AddFlag("tollgate_chapter_" + chapter.chapter_id, FlagType.New, null, false, -8f, -10f);
				else
					UILogic.RemoveFlag("tollgate_chapter_" + chapter.chapter_id);
			}
		}
		else
		{
			// Without a chapter list, the model's red_flag_chapter_ids are used; this branch only
			// adds flags.
			List<int> change_list = _tollgate_ctrl.model.red_flag_chapter_ids;
			if(change_list != null)
			{
				for(int i = 0; i < change_list.Count; i++)
				{
					UILogic.AddFlag("tollgate_chapter_" + change_list[i], FlagType.New, null, false, -8f, -10f);
				}
				is_can = change_list.Count > 0;
			}
		}

        // The tab flag is raised when any chapter is flagged.
        if (is_can)
			mygui2.UILogic.AddFlag("chapter_menu_tabe_0_64", FlagType.New, null, false, -15f, -15f);
		else
			mygui2.UILogic.RemoveFlag("chapter_menu_tabe_0_64");
	}
	
	/// <summary>
	/// Plays the box-open effect and registers its stop as the task's leave action.
	/// UpdateChapterRewardsUI ends the effect by stopping the task by name, because the long yield
	/// keeps the task alive until then.
	/// </summary>
	IEnumerator PlayEffectRewardBoxEnOpen(GameObject go_item, bool is_has_wing)
	{
		var effect = PlayEffect((is_has_wing ? "effect_box_open_wing" : "effect_box_open"), go_item, Vector2.zero, 1800f, -5);
		Task.SetLeave(()=>effect.StopPlay());
		yield return 1800000;
	}

	/// <summary>
	/// Order 1 needs 10 stars and order 5 needs 30.
	/// </summary>
	public int GetChapterRewardNeedStar(int reward_order_by)
	{
		return (reward_order_by + 1) * 5;
	}

	/// <summary>
	/// Finds the box object for an equipment reward across open chapters. The first reached,
	/// unfetched box wins at once. Otherwise the first unreached box wins, after its chapter is
	/// selected and redrawn.
	/// </summary>
	public GameObject GetChapterRewardBox(int equip_id)
	{
		//  返回对应装备的奖杯宝箱对象
		List<TollgateChapter> list = _tollgate_ctrl.model.ChapterList;
		if (list.Count == 0) 
			return null;

		GameObject fetch_box = null;
		GameObject locked_box = null;
		GameObject fetched_box = null;
		TollgateChapter locked_chapter = null;
		TollgateChapter fetched_chapter = null;
		GameObject go_jewel_boxs = FindChild("reward_group");
		UnityEngine.UI.List list_script = base.FindChild<UnityEngine.UI.List>("left_base_panel", false, true);
		GameObject go_item = list_script.gameObject;
		ToggleGroup tog_group = go_item.GetComponent<ToggleGroup>();
		for (int i = 0; i < list.Count; i ++) 
		{
			TollgateChapter chapter = list [i];
			int tollgate_chapter_id = chapter.chapter_id;
			TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[tollgate_chapter_id];
			List<int> fetched_order_bys = chapter.fetched_order_bys;
			if (!_tollgate_ctrl.model.isChapterOpen(chapter_base))
				continue;

			bool is_mijing = tollgate_chapter_id == 301;
			bool is_double_box = tollgate_chapter_id == 302;
			for (int order_by = 1; order_by <= 5; order_by ++)
			{
				// Box limits match the layouts drawn by UpdateChapterRewardsUI: one box for 301,
				// three for 302.
				if (is_mijing && order_by > 1)
					break;
				if (is_double_box && order_by > 3)
					break;

				List<EquipItem> equips = TollgateUtils.GetChapterRewardEquips (tollgate_chapter_id, order_by);
				if (equips == null)
					continue;
				foreach (EquipItem equip in equips)
				{
					if (equip.equip_id != equip_id)
						continue;
					// Box objects are shared by all chapters. Selecting the chapter and calling
					// UpdateUI makes the returned object show that chapter's box.
					GameObject jewel_box = GetJewelItemGo(go_jewel_boxs, order_by, tollgate_chapter_id);
					if (chapter.star >= GetChapterRewardNeedStar(order_by))
					{
						bool is_not_fetched = fetched_order_bys == null ? true : fetched_order_bys.IndexOf(order_by) == -1;
						if (is_not_fetched)
						{
							fetch_box = mygui_ext.FindChild(jewel_box, "fetch_reward_btn", false, true);
							// When hidden, the error is logged and the box is returned without
							// switching chapters.
							if (!Visible)
								Log.LogError("reward box panel is not visible, equip_id:", equip_id);
							else
							{
								tog_group.SelectItemById("chapter_item_" + chapter.chapter_id);
								UpdateUI ();
							}
							return fetch_box;
						}
						fetched_box = mygui_ext.FindChild(jewel_box, "show_reward_btn", false, true);
						fetched_chapter = chapter;
					}
					else if (locked_box == null)
					{
						locked_box = mygui_ext.FindChild(jewel_box, "fetch_reward_btn", false, true);
						locked_chapter = chapter;
					}
				}
			}
		}

		if (locked_box != null)
		{
			tog_group.SelectItemById("chapter_item_" + locked_chapter.chapter_id);
			UpdateUI ();
			return locked_box;
		}
		if (fetched_box == null)
			return null;
		tog_group.SelectItemById("chapter_item_" + fetched_chapter.chapter_id);
		UpdateUI ();
		return locked_box;
	}
	//  专门用于返回宝箱的GameObject
	GameObject GetJewelItemGo(GameObject go_jewel_boxs, int reward_order_by, int chapter_id)
	{
		GameObject item = null; 
		if (chapter_id == 301)
			item = mygui_ext.FindChild (go_jewel_boxs, "item", false, true);
		else if (chapter_id == 302)
			item = mygui_ext.FindChild (go_jewel_boxs, "jewel_box_"+reward_order_by, false, true);
		else
			item = mygui_ext.FindChild (go_jewel_boxs, "reward_group"+reward_order_by, false, true);
		return item;
	}
	#endregion
	/// <summary>
	/// sel_sub_id is a scene id as text; a non-numeric value makes Convert.ToInt32 throw.
	/// </summary>
	public override void OnSelSubTab(string sel_sub_id)
	{
		if (Visible == false)
			return;

		if(string.IsNullOrEmpty(sel_sub_id))
			return;

		int index = Convert.ToInt32(sel_sub_id);
		if(index <= 0)
		{
			return;
		}
		
		SceneBase base_info = DB.SceneBaseMap [index];
		TollgateChapter chapter = _tollgate_ctrl.model.ChaptersMap[base_info.chapter_id];
		TollgateChapterBase chapter_base = DB.TollgateChapterBaseMap[base_info.chapter_id];
		// Nothing changes when the scene's chapter is locked.
		bool is_open = _tollgate_ctrl.model.isChapterOpen (chapter_base);
		if(!is_open)
			return;

		UnityEngine.UI.List list_script = base.FindChild<UnityEngine.UI.List> ("left_base_panel", false, true);
		list_script.SelectItemByData (chapter, true, true);
		list_script.MoveToFirstSelectedItem (true, false);

		GameObject scroll_part = base.FindChild("tollgate_scroll", false, true);
		GameObject content_part = mygui_ext.FindChild (scroll_part, "content", false, true);
		// The stage map is scrolled to the scene's chapter_order_by button directly. The stage
		// refresh below then runs with scrolling turned off, so this position is kept.
		scroll_part.GetComponent<ScrollRect>().MoveToTargetNow (mygui_ext.FindChild (content_part, "tollgate_btn_" + base_info.chapter_order_by, false, true), true, true);

		_cur_sel_chapter_id = base_info.chapter_id;
		UpdateTollgatesUI(false, true);
		UpdateChapterRewardsUI ();
	}
#endregion
}
