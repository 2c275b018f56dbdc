/*
 * Drives a daily-task adventure board: 28 path cells named pos1 to pos28 with zero-based
 * positions, a player marker, a hold-to-charge slider and a list of task items. OnInit binds the
 * child objects and subscribes four handlers to model events, and OnTerm removes the same four.
 * Model updates end in updateview, which rebuilds the task list and the path and sets the tip
 * text. A step from the model runs MoveEffect, which walks the marker from m_lastpos to the new
 * position and then runs the cell's event. m_runstate blocks new rolls while a move is playing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using System.Collections;
using System.Collections.Generic;
using entity;
using easing;

public partial class DailyTaskDMXPanel : MyPanel2
{
	GameObject m_pathboxGO;
	DailyTaskModel m_model;
	GameObject m_rolepos;
	GameObject m_midGO;
	/// <summary>
	/// List component whose items are rebuilt from the model's TaskList on each updatetask.
	/// </summary>
	List m_tasklist;
	GameObject m_expGO;
	ClipSlider m_shaiziExp;
	GameObject m_shengqiGo;
	GameObject m_midtipGo;
	/// <summary>
	/// Built in the same order as m_model.TaskList by updatetask, so index 2 here belongs to
	/// TaskList[2]; closeTask relies on that order.
	/// </summary>
	List<DialyItemInfo>  m_itemInfoList = new List<DialyItemInfo>();
	/// <summary>
	/// Set by GoNextStop and cleared by updateview; OnRepeat and normal_touzhi refuse to roll while
	/// it is true.
	/// </summary>
	bool m_runstate;
	/// <summary>
	/// Zero-based cell the marker was last snapped to by setRolePos; MoveEffect starts from here.
	/// </summary>
	int m_lastpos;
	/// <summary>
	/// Set when a hold starts the slider coroutine; OnUp sends a step only when it is set, then
	/// clears it.
	/// </summary>
	bool repeatflag;

	/// <summary>
	/// Step handler: animates from m_lastpos to the model's current pos, then on arrival handles
	/// the cell event and refreshes the view, which also clears m_runstate.
	/// </summary>
	void GoNextStop(PackDailyTask.M2C_DMX_NEXT_STEP stepinfo, ChDailyTaskInfo newtaskinfo)
	{
		if (Visible == false)
		{	
			return;
		}

		m_runstate = true;
		StartTask("movestep", MoveEffect(stepinfo, m_lastpos, m_model.maoxian_info.pos, () => {
			if (stepinfo.event_id > 0)
			{
				var info = DB.DamaoxianBaseMap[stepinfo.event_id];
				Log.LogInfo("DMX step event sort={0}", info.event_sort_id);
				// Event sort 3 opens a newly given task with the flip animation; any other sort
				// shows the step reward.
				if (info.event_sort_id == 3)
				{
					if (newtaskinfo != null)
					{
						OnOpenTaskResp(newtaskinfo.id);
					}
				}
				else
				{
					PluginMM.dailytask.ShowStepReward(stepinfo);
				}
			}
			updateview();
		}));
	}

	
	void onDataupdate()
	{
		Log.LogInfo("DMX onDataupdate");
		updateview();
	}


	/// <summary>
	/// Plays the flip effect on the matching list item, which calls updateview when done; with no
	/// matching item it only refreshes.
	/// </summary>
	void OnOpenTaskResp(int taskid)
	{
		DialyItemInfo info = null;
		if (Visible == false)
		{
			return;
		}

		info = GetTaskiteminfo(taskid);
		if(info == null )
		{
			updateview();
		}
		else
		{
			StartTask("fanpai", DailyTaskPanel.fanpaiTask(info, updateview));
		}
		SoundManager.PlayUISound(50005);
	}


	/// <summary>
	/// Linear search returning the first item whose task id matches, or null when none does.
	/// </summary>
	DialyItemInfo GetTaskiteminfo(int taskid)
	{
		int i;
		DialyItemInfo info = null;
		for (i = 0; i < m_itemInfoList.Count ; i++)
		{
			if(m_itemInfoList[i].info.id == taskid)
			{
				info = m_itemInfoList[i];
				break;
			}
		}
		return info;
	}
	/// <summary>
	/// Reward handler: an already rewarded task only refreshes; otherwise the item at findindex
	/// plays the close effect, so findindex must follow the order updatetask built.
	/// </summary>
	void closeTask(ChDailyTaskInfo newtaskinfo, int findindex) 
	{
		DialyItemInfo findinfo = null;
		if (Visible == false)
		{
			return;
		}
		if (newtaskinfo.is_reward == true)
		{
			updateview();
			return;
		}
		findinfo = m_itemInfoList[findindex];
		if (findinfo == null)
		{
			Log.LogInfo("DMX closeTask item missing");
			updateview();
			return;
		}

		StartTask("closeTask", DailyTaskPanel.CloseTaskEffect(findinfo, updateview));

	}
	

	protected override void OnInit()
	{
		m_model = PluginMM.dailytask.model;
		m_pathboxGO = FindChild("bg/pos_box");
		// The marker is the child named pos7 under the path box, so setRolePos moves that object.
		m_rolepos = m_pathboxGO.FindChild("pos7");

		m_midGO = FindChild("bg/mid");
		m_expGO = m_midGO.FindChild("exp");
		m_shengqiGo =m_midGO.FindChild("shengqi");
		m_shengqiGo.SetActive(false);
		m_tasklist = m_midGO.FindChild("tasklist").GetComponent<List>();
		m_shaiziExp = m_expGO.FindChild("slider").GetComponent< ClipSlider>();
		m_midtipGo = m_midGO.FindChild("text");
		// These four subscriptions must stay paired with the removals in OnTerm, or events keep
		// reaching a terminated panel.
		m_model.OnDamaxianUpdate += onDataupdate;
		m_model.OnDamaxianStep += GoNextStop;
		m_model.OnGetTask += OnOpenTaskResp;
		m_model.OnGetReward += closeTask;
	}

	protected override void OnTerm()
	{
		m_model.OnDamaxianUpdate -= onDataupdate;
		m_model.OnDamaxianStep -= GoNextStop;
		m_model.OnGetTask -= OnOpenTaskResp;
		m_model.OnGetReward -= closeTask;
	}


	/// <summary>
	/// Clears the run flag and tip, loads the player's head image into the marker, then refreshes.
	/// </summary>
	protected override void OnShow()
	{
		m_runstate = false;
		mygui_ext.SetText(m_midtipGo, "");
		entity.Character own = PluginMM.role.model.role;
		string headpath = PluginMM.role.model.GetHeadPath(own.head_id);
		mygui_ext.SetRawImage(m_rolepos.FindChild("head/img_d"), headpath);
		updateview();
	}


	void updateEventBox(PackDailyTask.damaoxianEvent info, GameObject itemGo)
	{
		// The event is stored on the cell so clicks and MoveEffect can read it back with GetData.
		itemGo.SetData(info);
		var eventinfo = DB.DamaoxianBaseMap[info.id];
		var itemicon = itemGo.FindChild("MaoxianPic");
		itemicon.SetSprite("ui/DayTask/PathIcons/" + eventinfo.pathpic);
		itemicon.SetActive(true);
	}
	void updatePath()
	{
		int i;
		GameObject itemGo;
		PackDailyTask.damaoxianEvent eventinfo;
		if (Visible == false)
		{
			return;
		}
		// Clears data and icons on all 28 cells first, so events from a previous board do not stay
		// behind.
		for (i = 1; i <= 28; i++)
		{

			itemGo = m_pathboxGO.FindChild("pos" + i);
			itemGo.SetData(null);
			itemGo.FindChild("MaoxianPic").SetActive(false);

		}
		if (m_model.maoxian_info == null)
		{
			return;
		}
		for (i = 0; i < m_model.maoxian_info.events.Count; i++)
		{
			eventinfo = m_model.maoxian_info.events[i];
			// Positions are zero-based, so pos 0 lands on the child named pos1.
			var boxGO = m_pathboxGO.FindChild("pos" + (eventinfo.pos + 1));
			updateEventBox(eventinfo, boxGO);
		}
		// Snapping here also resets m_lastpos to the model's position.
		setRolePos(m_model.maoxian_info.pos);
	}

	void updatetask()
	{

		int i;
		GameObject taskgo;
		DialyItemInfo iteminfo;
		if (Visible == false)
		{
			return;
		}
		// Button effects are stopped before the item list is cleared, so none keeps running on
		// removed items.
		m_tasklist.RemoveAllItems();
		for (i = 0; i < m_itemInfoList.Count; i++)
		{
			if (m_itemInfoList[i].btnEffect != null)
			{
				m_itemInfoList[i].btnEffect.StopNow();
			}
		}
		m_itemInfoList.Clear();
		if (m_model.maoxian_info == null)
		{
			return;
		}
		for (i = 0; i < m_model.TaskList.Count; i++)
		{
			taskgo = m_tasklist.AddItem();
			iteminfo = new DialyItemInfo();
			iteminfo.info = m_model.TaskList[i];
			iteminfo.itemGO = taskgo;
			DailyTaskPanel.updateTaskItem(taskgo, iteminfo.info, iteminfo,this);
			m_itemInfoList.Add(iteminfo);
		}
	}

	void updateview()
	{
		
		if (Visible == false)
		{
			return;
		}
		m_runstate = false;
		updatetask();
		updatePath();
		if (m_model.maoxian_info == null)
		{
			return;
		}
		// Type 1 hides the slider and uses a click to roll; other types show it and use press and
		// hold.
		if (m_model.maoxian_info.shaizi_type == 1)
		{
			m_expGO.SetActive(false);
			mygui_ext.SetSprite(m_midGO.FindChild("img_skip"), "ui/DayTask/tiao_tiao");
		}
		else
		{
			m_expGO.SetActive(true);
			mygui_ext.SetSprite(m_midGO.FindChild("img_skip"), "ui/DayTask/fu_button_bg");
		}

		var counter = PluginMM.counter.GetCounter(82);
		if( counter != null)
		{
			// Shows remaining over total, e.g. now_storeup_count 5 and count 2 give "3/5".
			mygui_ext.SetText(m_midGO.FindChild("jackpot/storeup/cnt_txt"), (counter.now_storeup_count - counter.count) + "/" + counter.now_storeup_count);
		}

		string text="";
		// Tips are joined with line breaks: the type 2 tip, then at most one of the half or double
		// reward tips.
		if (m_model.maoxian_info.shaizi_type == 2)
		{
			text += Lang.GetString("DMXTouZhiTip");
		}
		if (m_model.maoxian_info.reward_rate == 0.5)
		{
			if (text != "")
			{
				text += "\n";
			}
			text += Lang.GetString("DailyTaskHalfRewardTip");
		}
		else if (m_model.maoxian_info.reward_rate == 2f)
		{
			if (text != "")
			{
				text += "\n";
			}
			text += Lang.GetString("DailyTaskOffLineShaiziTip");
		}
		mygui_ext.SetText(m_midtipGo, text);
		
	}

	/// <summary>
	/// Stopping the coroutine freezes the slider; its value then picks the step range, e.g. 0.5
	/// gives SendDMXStep(3, 4) and 0.9 gives (5, 6).
	/// </summary>
	protected override void OnUp(string id,bool is_same_go)
	{
		if (IsTaskRuning("shaizi"))
		{
			StopTask("shaizi");
		}
		if (repeatflag)
		{
			float value = m_shaiziExp.Value;
			if (value <= 0.33)
			{
				m_model.SendDMXStep(1, 2);
			}else if (value <= 0.66)
			{
				m_model.SendDMXStep(3, 4);
			}
			else
			{
				m_model.SendDMXStep(5, 6);
			}
		}
		repeatflag = false;
	}

	/// <summary>
	/// Only holds on img_skip start a roll, and only when no move is playing, data exists, the type
	/// is not 1 and rolls remain.
	/// </summary>
	protected override void OnRepeat(string id)
	{
		if( id != "img_skip")
		{
			return;
		}

		if (m_runstate == true)
		{
			return;
		}

		if( m_model.maoxian_info == null)
		{
			return;
		}

		if (m_model.maoxian_info.shaizi_type == 1)
		{
			return;
		}
		if( m_model.haveDamaoxianNum(true) == false)
		{
			return ;
		}

		// With every task slot busy the player must confirm first; confirmShaizi then starts the
		// same coroutine.
		if( isTaskFull())
		{
			CommonMessagePanel.ShowYesNo("", Lang.GetString("DailyTaskFullTip"), confirmShaizi, null, "", 0);
			return ;
		}

		if (IsTaskRuning("shaizi"))
		{
			return;
		}
		
		StartTask("shaizi", shaiziEffect());
		repeatflag = true;
	}

	void confirmShaizi()
	{
		if (IsTaskRuning("shaizi"))
		{
			return;
		}
		StartTask("shaizi", shaiziEffect());
		repeatflag = true;
	}

	void confirmTouzhi()
	{
		normal_touzhi();
	}


	/// <summary>
	/// First eases from the current value down to 0 over value times 1 second, e.g. 0.6 takes 0.6
	/// s, then swings 0 to 1 and back, 1 second each way, until OnUp stops it.
	/// </summary>
	IEnumerator shaiziEffect()
	{
		float duration = 1f;
		float startTime = TweenUtils.GetTimeNow(true);
		float startValue = m_shaiziExp.Value;
		float rate;

		if (startValue > 0f)
		{
			float backDuration = m_shaiziExp.Value * duration;
			while (true)
			{
				rate = TweenUtils.GetRate(startTime, true, backDuration, Circ.easeOut);
				m_shaiziExp.Value = Mathf.Lerp(startValue, 0f, rate);
				if (rate >= 1f)
				{
					break;
				}
				yield return null;
			}
		}

		while (true)
		{
			startTime = TweenUtils.GetTimeNow(true);
			while (true)
			{
				rate = TweenUtils.GetRate(startTime, true, duration, Circ.easeOut);
				m_shaiziExp.Value = Mathf.Lerp(0f, 1f, rate);
				if (rate >= 1f)
				{
					break;
				}
				yield return null;
			}

			startTime = TweenUtils.GetTimeNow(true);
			while (true)
			{
				rate = TweenUtils.GetRate(startTime, true, duration, Circ.easeOut);
				m_shaiziExp.Value = Mathf.Lerp(1f, 0f, rate);
				if (rate >= 1f)
				{
					break;
				}
				yield return null;
			}
		}
	}

	/// <summary>
	/// Uses the cell's local position with z forced to 0 and records the cell in m_lastpos.
	/// </summary>
	void setRolePos(int pos)
	{
		var pathbox = m_pathboxGO.FindChild("pos" + (pos + 1));
		var boxpos = pathbox.transform.localPosition;
		
		m_rolepos.transform.localPosition = new Vector3(boxpos.x, boxpos.y, 0);
		
		m_lastpos = pos;

	}
	IEnumerator MoveEffect(PackDailyTask.M2C_DMX_NEXT_STEP stepinfo, int startpos, int endpos, Action endcb) 
	{
		// The end callback and the final snap to endpos are given to Task.SetLeave instead of
		// being placed after the walk loop.
		Task.SetLeave(() =>
		{
			endcb();
			setRolePos(endpos);
		});

		// The effect name is offset by the step, e.g. step 3 gives 34073363.
		var effectname = 34073361 + stepinfo.step - 1;
		this.PlayEffect(effectname.ToString(), gameObject, Vector2.zero, 5f, -5);
		yield return 1500;

		RectTransform rolepos = this.m_rolepos.transform as RectTransform;
		Vector2 scaleMinv2 = Vector2.one;
		Vector2 scaleMaxv2 = new Vector2(1.5f, 1.5f);
		List<int> pathpos = new List<int>();
		int pathpostindex = 0;
		int i;

		// Builds the cells to visit; when endpos is below startpos the walk wraps, e.g. start 25
		// and end 2 give 26, 27, 0, 1, 2, and equal positions give no moves.
		if (startpos <= endpos)
		{
			for (i = startpos + 1; i <= endpos; i++)
			{
				pathpos.Add(i);
			}
		}
		else
		{
			for (i = startpos + 1; i < 28; i++)
			{
				pathpos.Add(i);
			}
			for (i = 0; i <= endpos; i++)
			{
				pathpos.Add(i);
			}
		}

		PackDailyTask.damaoxianEvent eventinfo = null;
		entity.DamaoxianBase eventbaseinfo = null;
		GameObject itemGo = null;
		float startTime=0;
		Vector2 startV2;
		Vector2 boxpos;
		Vector2 newV2;
		Vector2 moveV2;
		float rate;
		float speed;
		for (pathpostindex = 0; pathpostindex < pathpos.Count; pathpostindex++)
		{
			
			itemGo = m_pathboxGO.FindChild("pos" + (pathpos[pathpostindex]+1));

			startTime = TweenUtils.GetTimeNow(true);
			boxpos = (itemGo.transform as RectTransform).anchoredPosition;
			startV2 = rolepos.anchoredPosition;
			//一格移动的速度
			speed = 0.5f;
			while (true)
			{
				rate = TweenUtils.GetRate(startTime, true, speed, Circ.easeOut);
				newV2 = Vector2.Lerp(startV2, boxpos, rate);
				rolepos.anchoredPosition= newV2;
				
				// The marker grows from 1 to 1.5 during the first half of each cell move and
				// shrinks back during the second.
				if( rate < 0.5f)
				{
					moveV2 = Vector2.Lerp(scaleMinv2, scaleMaxv2, rate * 2f);
					rolepos.localScale = moveV2;
				}else
				{
					moveV2 = Vector2.Lerp(scaleMaxv2, scaleMinv2, (rate-0.5f) * 2f);
					rolepos.localScale = moveV2;
				}

				if (rate >= 1f)
				{
					break;
				}
				yield return null;
			}
			
			// Cells listed in jump_poses show the stored event's description and pause before the
			// next cell.
			if (stepinfo.jump_poses.Contains(pathpos[pathpostindex]))
			{
				eventinfo = itemGo.GetData() as PackDailyTask.damaoxianEvent;
				if (eventinfo != null)
				{
					eventbaseinfo = DB.DamaoxianBaseMap[eventinfo.id];
					BaseMM.notice.ShowTip(eventbaseinfo.desc);
					yield return 500;
				}
			}
		}
	}

	/// <summary>
	/// Returns false as soon as a slot is empty (id 0) or a task is over; otherwise true, including
	/// for an empty list.
	/// </summary>
	public bool isTaskFull()
	{
		int i;
		List<ChDailyTaskInfo> tasklist = m_model.TaskList;
		for (i = 0; i < tasklist.Count; i++)
		{
			if (tasklist[i].id == 0)
			{
				return false;
			}else{
				if (PluginMM.dailytask.model.GetTaskStatus(tasklist[i]) == DailyTaskStatus.over)
				{
					return false;
				}
			}
		}
		
		return true;
	}


	/// <summary>
	/// Click roll for type 1 only: it shows a tip while moving, then sends 0, 0 if rolls remain.
	/// </summary>
	void normal_touzhi()
	{
		
		if( m_runstate == true)
		{
			BaseMM.notice.ShowTip(Lang.GetString("dmx_touzi_return_tip"), false, false);
			return;
		}
		if (this.m_model.maoxian_info.shaizi_type != 1)
		{
			return;
		}
		if (this.m_model.haveDamaoxianNum(true) == false)
		{
			return;
		}
		m_model.SendDMXStep(0, 0);
	}

	protected override void OnClick(string id)
	{
		if( id == "img_skip")
		{
			// The same full-list confirmation as the hold roll, ending in normal_touzhi.
			if (isTaskFull())
			{
				CommonMessagePanel.ShowYesNo("", Lang.GetString("DailyTaskFullTip"), confirmTouzhi, null, "", 0);
				return;
			}
			normal_touzhi();
			return;
		}
		if( id == "top/jackpot")
		{
			// CheckFreq limits quick finish to one call per 1000 on the "miao" key.
			if (TimeUtils.CheckFreq("miao", 1000) == true)
			{
				ChDailyTaskInfo finishinfo = mygui_ext.GetData(_cur_sender) as ChDailyTaskInfo;
				DailyTaskPanel.quickFinish(finishinfo);
			}
			return;
		}

		if( id == Common.itembox)
		{
			ChDailyTaskInfo info = mygui_ext.GetData(_cur_sender) as ChDailyTaskInfo;
			DailyTaskPanel.GotoTask(this, info);
			return;
		}
		
		if( id == "edit/img_fight")
		{
			ChDailyTaskInfo newinfo = mygui_ext.GetData(_cur_sender) as ChDailyTaskInfo;
			PluginMM.dailytask.model.SendGetReward(newinfo.id);
			return;
		}

		// Cells cleared by updatePath carry no event, so clicking them shows nothing.
		if( id.StartsWith("pos")==true)
		{
			PackDailyTask.damaoxianEvent eventinfo = mygui_ext.GetData(_cur_sender) as PackDailyTask.damaoxianEvent;
			if( eventinfo != null)
			{
				entity.DamaoxianBase baseinfo = DB.DamaoxianBaseMap[eventinfo.id];
				BaseMM.notice.ShowTip(baseinfo.tip);
			}
		}

	}

}
