/*
 * Wires task model events and role level-ups to handlers, then drives task flow: it hands eligible
 * tasks to auto-play, finishes guide tasks by UI id, delivers or accepts tasks when talking,
 * preloads target scenes and requests raid info for scene tasks.
 */
using System.Collections.Generic;
using UnityEngine;

using entity;


partial class TaskControl :Control {

	public TaskModel model;

	// 任务条上任务项的名字前缀 (TaskLogic: "task_item_" + task_id)
	public const string BTN_ITEM_PREFIX = "task_item_";

	NpcTalkPanel _npc_task_panel;
	public override void OnAppInit (){


		// The model must be assigned before this runs, or these subscriptions fail.
		model.TaskUpdateEvent += TaskUpdateEvent;
		model.TaskItemUpdateEvent += TaskItemUpdateEvent;
		PluginMM.role.model.RoleLevelUpEvent += RoleLevelUpEvent;



	}

	public override void OnDayChange() {
		model.SendGetTasks ();
	}
	public NpcTalkPanel GetNpcTalkPanel(){
		// Created on first request and then reused.
		if(_npc_task_panel==null){
			_npc_task_panel = new NpcTalkPanel ();

		}
		return _npc_task_panel;
	}

	void TaskUpdateEvent(){
		foreach (CharacterTask t in model.TaskList) {
			// Only tasks with status 2 and destination sort 5 or 6 qualify; the first one is
			// passed to auto-play, and only while scene play is on.
			if(t.status!=2){
				continue;
			}
			if(t.task_base.dst_sort_id!=5 && t.task_base.dst_sort_id!=6){
				continue;
			}

			if (PluginMM.autoPlay.IsScenePlay) {
				PluginMM.autoPlay.StartDoTask(t);
				return;
			}
		}
	}

	public void FinishGuideTask(int ui_id){

		Dictionary<int, CharacterTask> d=model.TasksDic;
		foreach(int k in d.Keys){
			// Every matching task sends its own finish request, so one UI id can finish several
			// tasks.
			if(d[k].status==1){
				TaskBase db=DB.TaskBaseMap[k];
				if(db.dst_sort_id==2 && db.dst_obj_id == ui_id){
					model.SendFinishTask(k);
				}

			}
		}
	}

	/**
	 * 主动提交任务
	 */
	public CharacterTask DoneTalk(CharacterTask task){
		TaskBase tb= task.task_base;
		CharacterTask out_task=null;
		if (task.status == StatusType.DONE){

			// Before delivery, better equipment from the dress-task list that is in the package is
			// applied.
			if(tb.dst_sort_id == (int)TaskSortType.LIANG_FU_CAI){
				List<int> eids = TaskUtils.GetDressTaskZhbeiEquipId();

				foreach(int eid in eids){
					ChItemPackage e=PluginMM.packageControl.model.GetItemByEquipid(eid);
					if(e!=null && e.stack_num>0 && PluginMM.equipBarControl.IsBetterZhBei(e.ch_equip_id,e.equip_id)){
						PluginMM.packageControl.model.GetGoodItem(e);
					}
				}
			}
			model.SendDeliverTask(task.task_id);

		}
		else if (task.status == StatusType.ACCEPT ){
			OptionPanel.Instance.OpenBox(0,task.task_id);

		}else if( tb.id==DemoTask.reward_task_id){

		} else if(task.status==StatusType.NONE){
			// Only this branch returns the task; all others return null.
			if(tb.dst_sort_id==(int)TaskSortType.NPC){
				model.SendAcceptTask(task.task_id);
				return task;
			}
		}
		return out_task;
	}

	void RoleLevelUpEvent(){
		model.OnRoleLevelUpdate ();
	}

	public void PreloadTaskScene(int task_id){
		int status=   model.GetTaskStatus(task_id);
		// Only status 1 tasks with sort 8 preload their destination scene.
		if(status==1){
			TaskBase tb= DB.TaskBaseMap[task_id];
			if(tb.dst_sort_id==8){
				PluginMM.scene.PreLoadScene(tb.dst_scene_id);

			}
		}
	}



	void TaskItemUpdateEvent(int task_id){
		CharacterTask t= PluginMM.task.model.TasksDic[task_id];

		if(t!=null && t.status==1 &&  t.task_base.dst_sort_id==1
		   ){
			// Raid info is requested for the parent of the destination scene.
			SceneBase sb=DB.SceneBaseMap[t.task_base.dst_scene_id];
			PluginMM.tollgate.ReqTollgateRaidNeedInfo(sb.parent_id);

		}
	}
}
