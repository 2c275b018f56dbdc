/*
 * A Unity panel that lists the player's open chapters, shows the tollgate slots of the selected
 * chapter and their remaining-times count, and sends the player from a selected tollgate to a
 * raid, a times purchase or a fruit selection. Model events subscribed in OnInit and removed in
 * OnTerm drive the redraws. Selection lives in two ids, chapter and scene, both cleared on each
 * show. UpdateUI redraws chapters, then tollgates, then times, and sets a red-dot flag, only while
 * the panel is visible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;
using UnityEngine.UI;

class DHHTollgatePanel: mygui2.MyPanel2
{
	DHHTollgateControl _ctrl;
	/// <summary>
	/// Scene id of the highlighted tollgate; set from the clicked icon's data and read by the raid
	/// button and by UpdateTollgatesUI to place the info box.
	/// </summary>
	int _cur_sel_scene_id;
	int _cur_sel_chapter_id;
	/// <summary>
	/// When above zero, OnShow switches to this chapter after the default pick, and
	/// OnChapterListUpdate stops passing reset_chapter.
	/// </summary>
	public int show_fix_sel_chapter_id;

	protected override void OnInit()
	{
		_ctrl.model.OnChapterListUpdate += OnChapterListUpdate;
		_ctrl.model.OnTollgateTimesUpdate += OnTollgateTimesUpdate;
		_ctrl.model.OnGetTollgateInfo += OnGetTollgateInfo;
		_ctrl.model.OnChapterUpdate += OnChapterUpdate;
		_ctrl.model.OnRaidOK += OnRaidOK;
	}

	protected override void OnTerm()
	{
		_ctrl.model.OnChapterListUpdate -= OnChapterListUpdate;
		_ctrl.model.OnTollgateTimesUpdate -= OnTollgateTimesUpdate;
		_ctrl.model.OnGetTollgateInfo -= OnGetTollgateInfo;
		_ctrl.model.OnChapterUpdate -= OnChapterUpdate;
		_ctrl.model.OnRaidOK -= OnRaidOK;
	}

	protected override void OnShow()
	{
		_cur_sel_scene_id=0;
		_cur_sel_chapter_id=0;
		_ctrl.model.SendGetChapterAll();
		// With is_show true the chapter list frame is hidden; with both ids at zero the highest
		// open chapter is picked.
		UpdateUI(true,true);
		// Only the tollgate slots are redrawn for the forced chapter, since the list frame was
		// just hidden.
		if(show_fix_sel_chapter_id>0)
		{
			if(_cur_sel_chapter_id!=show_fix_sel_chapter_id)
			{
				_cur_sel_chapter_id=show_fix_sel_chapter_id;
				UpdateTollgatesUI(_cur_sel_chapter_id);
			}
		}
	}

	protected override void OnHide()
	{

	}

	protected override void OnClick(string id)
	{
		if(id==PanelEvent.ID_BTN_RAID_LEAVE_TIMES)
		{
			SceneBase base_item=DB.SceneBaseMap[_cur_sel_scene_id];
			Character role=PluginMM.role.model.role;
			// Blocked only when the entry value exceeds both current and top capacity, e.g. entry
			// 5000, current 4000, top 6000 proceeds.
			if(base_item.entry_fc>role.fight_capacity&&base_item.entry_fc>role.top_fight_capacity)
			{
				BaseMM.notice.ShowTip(Lang.GetString(LangKey.DHHTOLLGATE_ENTRY_FC_TIP,base_item.entry_fc),false,false);
				return;
			}
			bool bag_full=PluginMM.packageControl.model.checkBagSize(true);
			if(bag_full)
			{
				return;
			}
			// With no times left, the buy box opens instead of raiding.
			int had_times=_ctrl.model.GetLeaveTimes();
			if(had_times<=0)
			{
				_ctrl.ShowBuyTollgateTimesBox(Lang.GetString(LangKey.DHHTOLLGATE_BUYDHH_TIP));
				return;
			}
			// A passed scene is raided at once; an open but unpassed one goes to the fruit
			// selection panel.
			if(_ctrl.model.isPass(_cur_sel_scene_id))
			{
				_ctrl.model.SendTollgateRaid(_cur_sel_scene_id);
			}
			else
			{
				_ctrl.ShowSelFruitPanel(_cur_sel_scene_id);
			}
		}
		else if(id==PanelEvent.ID_SWITCH_TO_GROUP)
		{
			GameObject list_frame=FindChild(PanelEvent.ID_FRAME_DHHTOLLGATE_CHAPTER);
			GameObject tips=FindChild(PanelEvent.ID_TIPS_NO_DHH);
			// The list frame and the tips toggle together; opening refreshes the items without
			// resetting the chosen chapter.
			if(!ugui_ext.IsActive(list_frame))
			{
				list_frame.SetActiveIfNeed(true);
				tips.SetActiveIfNeed(true);
				UpdateChaptersUI(false,false);
			}
			else
			{
				list_frame.SetActiveIfNeed(false);
				tips.SetActiveIfNeed(false);
			}
		}
		else if(id==PanelEvent.ID_BTN_DHHTOLLGATE_TIMES)
		{
			_ctrl.ShowBuyTollgateTimesBox("");
		}
		else if(id==PanelEvent.ID_ICO_CHAPTER_CENTER)
		{
			// The icon's data was set to its scene id in UpdateTollgatesUI; the chapter stays and
			// the redraw moves the info box.
			_cur_sel_scene_id=Convert.ToInt32(_cur_sender.GetData());
			UpdateTollgatesUI(_cur_sel_chapter_id);
		}
		else if(id==PanelEvent.ID_BTN_DHHTOLLGATE_TOFRUIT)
		{
			PluginMM.dhh_fruit.ShowDHHFruitPanel();
		}
	}

	protected override void OnChange(string id)
	{
		if(id==PanelEvent.ID_LIST_DHHTOLLGATE_CHAPTER)
		{
			// Item data is the HHJChapterBase stored by SetChapterItemData.
			_cur_sel_chapter_id=(FindChild<List>(PanelEvent.ID_LIST_DHHTOLLGATE_CHAPTER).GetFirstSelectedData() as HHJChapterBase).id;
			UpdateTollgatesUI(_cur_sel_chapter_id);
		}
	}
	void OnChapterListUpdate()
	{
		UpdateUI(true,show_fix_sel_chapter_id<=0);
	}
	void OnChapterUpdate(int chapter_id)
	{
		UpdateUI(false,false);
	}
	void OnGetTollgateInfo()
	{
		// UpdateTollgatesUI has no visibility check of its own, so the guard sits here.
		if(Visible)
		{
			UpdateTollgatesUI(_cur_sel_chapter_id);
		}
	}
	void OnTollgateTimesUpdate()
	{
		if(Visible)
		{
			UpdateTimesUI();
		}
	}
	void OnRaidOK(int scene_id,Hashtable reward_equips)
	{
		List<EquipItem> equip_items=EquipUtils.EquipsHtArr2EquipItems(reward_equips);
		CommonRewardPanel.ShowRewardPanel(Lang.GetString(LangKey.DHHTOLLGATE_RAID_ANIM_REWARD),equip_items,Lang.GetString(LangKey.COMMON_CONFIRM),Lang.GetString(LangKey.COMMON_CANCEL));
	}

	#region UI更新
	/// <summary>
	/// Chapters come first because they may choose _cur_sel_chapter_id, which the tollgate redraw
	/// then reads.
	/// </summary>
	void UpdateUI(bool is_show=false,bool reset_chapter=false)
	{
		if(!Visible)
		{
			return;
		}
		UpdateChaptersUI(is_show,reset_chapter);
		UpdateTollgatesUI(_cur_sel_chapter_id);
		UpdateTimesUI();
		string name="dhhTollgatePanel";
		if(PluginMM.dhh_fruit.IsEnInjuctOrUpLev())
		{
			mygui2.UILogic.AddFlag(name,mygui2.FlagType.RedDot,null,false,-14f,-19f);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(name);
		}
	}
	void UpdateChaptersUI(bool is_show=false,bool reset_chapter=false)
	{
		GameObject list_frame=FindChild(PanelEvent.ID_FRAME_DHHTOLLGATE_CHAPTER);
		List list=list_frame.FindChild<List>(PanelEvent.ID_LIST_DHHTOLLGATE_CHAPTER);
		List<HHJChapterBase> hhj_chapterss=GetOpenHHJChapterBases();
		// While showing, the list is hidden and left unfilled; otherwise items are refreshed only
		// when the frame is open.
		if(is_show)
		{
			list_frame.SetActiveIfNeed(false);
			FindChild(PanelEvent.ID_TIPS_NO_DHH).SetActiveIfNeed(false);
		}
		else if(ugui_ext.IsActive(list_frame))
		{
			list.UpdateItems<HHJChapterBase>(hhj_chapterss,SetChapterItemData);
		}
		bool is_init=(_cur_sel_chapter_id==0||reset_chapter);
		if(is_init)
		{
			ResetSelChapterItem(hhj_chapterss);
		}
		if(!ugui_ext.IsActive(list_frame))
		{
			return;
		}
		list.SelectItemByData(DB.HHJChapterBaseMap[_cur_sel_chapter_id]);
	}
	/// <summary>
	/// Ends on the largest id, e.g. open ids 1, 3, 2 give 3; an empty list leaves the current id as
	/// it was.
	/// </summary>
	void ResetSelChapterItem(List<HHJChapterBase> chapter_bases)
	{
		foreach(HHJChapterBase base_item in chapter_bases)
		{
			if(_cur_sel_chapter_id==0||_cur_sel_chapter_id<base_item.id)
			{
				_cur_sel_chapter_id=base_item.id;
			}
		}
	}
	void SetChapterItemData(GameObject go_item,HHJChapterBase chapter_base)
	{
		go_item.SetData(chapter_base);
		go_item.SetText(chapter_base.title);
	}
	/// <summary>
	/// Keeps the database order, dropping chapters the model reports as not open.
	/// </summary>
	List<HHJChapterBase> GetOpenHHJChapterBases()
	{
		List<HHJChapterBase> hhj_chapterss=new List<HHJChapterBase>();
		foreach(HHJChapterBase base_item in DB.HHJChapterBaseList)
		{
			if(_ctrl.model.isChapterOpen(base_item))
				hhj_chapterss.Add(base_item);
		}
		return hhj_chapterss;
	}
	void UpdateTollgatesUI(int sel_chapter_id)
	{
		GameObject container=FindChild(PanelEvent.ID_PNL_DHHTOLLGATE_SINGLE_FRAME);
		// Every slot is hidden first, so slots beyond this chapter's pos_infos count stay hidden.
		container.SetChildsActive(false);
		HHJChapterBase chapter_base=DB.HHJChapterBaseMap[sel_chapter_id];
		for(int i=0;i<chapter_base.pos_infos.Count;i++)
		{
			Hashtable pos_info=chapter_base.pos_infos[i] as Hashtable;
			// Slots are found by name, built from the frame prefix plus the entry's "num" value.
			GameObject chapter_item=container.FindChild(PanelEvent.ID_FRAME_DHHTOLLGATE_CHAPTER_NAME+pos_info["num"]);
			GameObject lock_ico=chapter_item.FindChild(PanelEvent.ID_IMG_LOCK_CHAPTER_NAME,false,true);
			GameObject box=chapter_item.FindChild(PanelEvent.ID_BOX_DHHTOLLGATE_INFO,false,true);
			GameObject ico=chapter_item.FindChild(PanelEvent.ID_ICO_CHAPTER_CENTER,false,true);
			chapter_item.SetActive(true);
			// Scene ids run consecutively from start_tollgate_id, e.g. start 101 and i 2 give 103.
			int scene_id=chapter_base.start_tollgate_id+i;
			box.SetActiveIfNeed(_cur_sel_scene_id==scene_id);
			bool is_open=_ctrl.model.isOpen(scene_id);
			if(is_open)
			{
				lock_ico.SetActiveIfNeed(false);
				ico.SetActiveIfNeed(true);
				ico.SetRawImage("ui/atlas256/chapter/"+pos_info["icon"]);
				ico.SetText(DB.SceneBaseMap[scene_id].title);
				bool is_pass=_ctrl.model.isPass(scene_id);
				GameObject box_btn=box.FindChild(PanelEvent.ID_BTN_RAID_LEAVE_TIMES);
				box_btn.SetData(scene_id);
				ico.SetData(scene_id);
				box_btn.SetText(Lang.GetString((is_pass)?LangKey.DHHTOLLGATE_INFO:LangKey.DHHTOLLGATE_OPENCHAPTER_TIP));
				box_btn.SetSprite((is_pass)?"img/open/open.unity3d/dhhtollgate_openbg":"img/open/close.unity3d/dhhtollgate_closebg");
				// Only the first drop equip in show_drop_equips is displayed.
				equip_ext.SetEquipBoxUI(box.FindChild("Frame_equip_box"),DB.SceneBaseMap[scene_id].show_drop_equips[0],1,COLOR_BORDER.EEQUIP_BORDER);
				chapter_item.FindChild(PanelEvent.ID_PRIZEBG_DHHTOLLGATE_INFO).SetActiveIfNeed(is_pass);
			}
			else
			{
				lock_ico.SetActiveIfNeed(true);
				ico.SetActiveIfNeed(false);
				// Locked slots hide the icon, so they carry no clickable scene data.
				chapter_item.FindChild(PanelEvent.ID_PRIZEBG_DHHTOLLGATE_INFO).SetActiveIfNeed(false);
			}
		}
	}
	void UpdateTimesUI()
	{
		GameObject times_txt_go=FindChild(PanelEvent.ID_TXT_DHHTOLLGATE_TIMES);
		times_txt_go.SetText(Lang.GetString(LangKey.DHHTOLLGATE_LEAVE_TIMES,_ctrl.model.GetLeaveTimes()));
	}
	#endregion
}
