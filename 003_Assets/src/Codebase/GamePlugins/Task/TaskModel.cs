/*
 * Keeps the client's copy of the player's tasks in step with the server and answers UI queries
 * about it. OnAppInit registers handlers for five server messages. SendGetTasks asks for the full
 * list, RecvGetOwnTasks rebuilds both collections from the reply, and RecvTaskUpdate then patches
 * single entries in place. The dictionary and the list hold the same CharacterTask objects, so a
 * status change made through one is seen through the other. The accept and deliver senders set a
 * wait deadline that their response handlers reset to 0, and most queries return the first match
 * in list order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;

class TaskModel : Model
{
	public TaskControl control;

	/// <summary>
	/// Keyed by task_id. Dictionary.Add throws on a duplicate key, so a reload reply that names one
	/// id twice, or in both of its arrays, throws partway through.
	/// </summary>
	Dictionary<int, CharacterTask> _tasks_dic = new Dictionary<int, CharacterTask>();
	public Dictionary<int, CharacterTask> TasksDic
	{ get { return _tasks_dic; } }

	/// <summary>
	/// Same objects as _tasks_dic, ordered by task_sort_id after each full reload, so the "first
	/// match" lookups below favour the lowest sort id.
	/// </summary>
	List<CharacterTask> _task_list = new List<CharacterTask>();
	public List<CharacterTask> TaskList
	{ get { return _task_list; } }

	public event Action TaskUpdateEvent;
	public event Action<int> TaskItemUpdateEvent;
	public event Action AcceptTaskOkEvent, DeliverTaskOkEvent, FinishTaskOkEvent;

	/// <summary>
	/// Deadline in server milliseconds, set 30 s ahead by the matching Send call; 0 means no
	/// request is pending.
	/// </summary>
	public long wait_accept_rsp_expire;
	public long wait_deliver_rsp_expire;
	

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_GET_OWN_TASKLIST, RecvGetOwnTasks, typeof(PackTask.M2C_TASK_GET_OWN_TASKLIST));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_ACCEPT_TASK, RecvAcceptTaskOK, typeof(PackTask.M2C_TASK_ACCEPT_TASK));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_FINISH_TASK, RecvFinishTaskOK, typeof(PackTask.M2C_TASK_FINISH_TASK));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_DELIVER_TASK, RecvDeliverTaskOK, typeof(PackTask.M2C_TASK_DELIVER_TASK));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_UPDATE_TASK, RecvTaskUpdate, typeof(PackTask.M2C_TASK_UPDATE_TASK));
	}

	public override void OnRestart()
	{
		_tasks_dic.Clear();
		_task_list.Clear();
		wait_accept_rsp_expire = 0;
		wait_deliver_rsp_expire = 0;
	}

	public void SendGetTasks()
	{
		PackTask.C2M_TASK_GET_OWN_TASKLIST req = new PackTask.C2M_TASK_GET_OWN_TASKLIST();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_GET_OWN_TASKLIST, req);
	}

	void RecvGetOwnTasks(object obj)
	{
		var rsp = obj as PackTask.M2C_TASK_GET_OWN_TASKLIST;
		// Both collections are cleared first, so tasks missing from the new reply do not survive
		// the reload.
		_tasks_dic.Clear();
		_task_list.Clear();

		// These ids come with no progress data, so their status is derived here from the role
		// level. For example, character_level_min 20 at level 18 gives STATUS_NOT_READY, and
		// OnRoleLevelUpdate promotes the task later.
		List<int> ids = rsp.arr_task_id;
		if (ids != null)
		{
			int level = PluginMM.role.model.role.level;
			foreach (var task_id in ids)
			{
				CharacterTask task = new CharacterTask();
				task.task_id = task_id;
				task.task_base = DB.TaskBaseMap[task.task_id];
				task.status = task.task_base.character_level_min <= level ? CharacterTask.STATUS_CAN_ACCEPT : CharacterTask.STATUS_NOT_READY;
				_tasks_dic.Add(task.task_id, task);
				_task_list.Add(task);
			}
		}

		// Entries here carry server state copied field by field; unlike arr_task_id, this array is
		// not null-checked.
		foreach (var ch_task in rsp.arr_task)
		{
			CharacterTask task = new CharacterTask();
			ConvertUtils.CopyProbufFields(ch_task, task);
			task.task_base = DB.TaskBaseMap[ch_task.task_id];
			_tasks_dic.Add(task.task_id, task);
			_task_list.Add(task);
		}
		//排序
		SortUtils.InsertionSort(_task_list, TaskListSortCmp);

		// Raised once, after the list is complete and sorted.
		if (TaskUpdateEvent != null)
			TaskUpdateEvent();
	}

	/// <summary>
	/// Ascending by task_sort_id. With sort ids 2 and 1 the result is 1, so the task with id 1 is
	/// placed first; equal ids return 0.
	/// </summary>
	int TaskListSortCmp(CharacterTask a, CharacterTask b)
	{
		int r;
		if (a.task_base.task_sort_id < b.task_base.task_sort_id)
		{
			r = -1;
		}
		else if (a.task_base.task_sort_id > b.task_base.task_sort_id)
		{
			r = 1;
		}
		else
		{
			r = 0;
		}
		return r;
	}

	public void SendAcceptTask(int task_id)
	{
		PackTask.C2M_TASK_ACCEPT_TASK req = new PackTask.C2M_TASK_ACCEPT_TASK();
		req.task_id = task_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_ACCEPT_TASK, req);
		// For example, a server time of 1,000,000 ms gives a deadline of 1,030,000.
		wait_accept_rsp_expire = TimeUtils.GetServerTimeMs() + 30 * 1000;
	}

	void RecvAcceptTaskOK(object obj)
	{
		var rsp = obj as PackTask.M2C_TASK_ACCEPT_TASK;
		wait_accept_rsp_expire = 0;
		PluginMM.mainui.PlayEffect("effect_40031", 0);
		SoundManager.PlayUISound(50052, false,false);
		if (AcceptTaskOkEvent != null)
			AcceptTaskOkEvent();
	}

	public void SendDeliverTask(int task_id)
	{
		// A true result means the bag is full. In that case nothing is sent and
		// wait_deliver_rsp_expire keeps its old value.
		bool isBagFull = PluginMM.packageControl.model.checkBagSize(true);
		if (isBagFull)
		{
			return;
		}
		PackTask.C2M_TASK_DELIVER_TASK req = new PackTask.C2M_TASK_DELIVER_TASK();
		req.task_id = task_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_DELIVER_TASK, req);
		wait_deliver_rsp_expire = TimeUtils.GetServerTimeMs() + 30 * 1000;
	}

	void RecvDeliverTaskOK(object obj)
	{
		var rsp = obj as PackTask.M2C_TASK_DELIVER_TASK;
		wait_deliver_rsp_expire = 0;
		PluginMM.mainui.PlayEffect("effect_40051", 0);
		SoundManager.PlayUISound(50053, false, false);
		if (DeliverTaskOkEvent != null)
			DeliverTaskOkEvent();
	}

	public void SendFinishTask(int task_id)
	{
		PackTask.C2M_TASK_FINISH_TASK req = new PackTask.C2M_TASK_FINISH_TASK();
		req.task_id = task_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_FINISH_TASK, req);
	}

	void RecvFinishTaskOK(object obj)
	{
		var rsp = obj as PackTask.M2C_TASK_FINISH_TASK;
		if (FinishTaskOkEvent != null) FinishTaskOkEvent();

	}

	public void RecvTaskUpdate(object obj)
	{
		var rsp = obj as PackTask.M2C_TASK_UPDATE_TASK;
		var task = rsp.task;
		int task_id = task.task_id;
		// The task must already be held from a full load, because the Dictionary indexer throws
		// KeyNotFoundException otherwise.
		CharacterTask task_local = _tasks_dic[task_id];

		// Only fields present in the update overwrite local values; absent ones keep what the last
		// load or update set.
		if (task.fin_cnt != null)
		{
			task_local.fin_cnt = task.fin_cnt.Value;
		}
		if (task.need_cnt != null)
		{
			task_local.need_cnt = task.need_cnt.Value;
		}
		if (task.status != null)
		{
			task_local.status = task.status.Value;
		}

		// The whole-list event fires first, then the per-item event with the changed id.
		if (TaskUpdateEvent != null)
			TaskUpdateEvent();
		if (TaskItemUpdateEvent != null)
			TaskItemUpdateEvent(task.task_id);
	}

	//正在进行和未接的任务
	public CharacterTask GetOwnTask(int task_id)
	{
		// Returns null rather than throwing for ids not held.
		CharacterTask task;
		if (_tasks_dic.ContainsKey(task_id))
		{
			task = _tasks_dic[task_id];
		}
		else
		{
			task = null;
		}
		return task;
	}

	public int GetTaskStatus(int task_id)
	{
		int status;
		if (_tasks_dic.ContainsKey(task_id))
		{
			status = _tasks_dic[task_id].status;
		}
		else
		{
			// -1 marks an id that is not held, as distinct from any real status.
			status = -1;
		}
		return status;
	}

	public bool HasUnfinishedTasks(int[] task_ids)
	{
		// An id that is not held is skipped. An empty array gives false, and the first held id
		// that is acceptable or in progress gives true.
		bool r = false;
		CharacterTask task;
		int task_id;
		int j;
		for (j = 0; j < task_ids.Length; ++j)
		{
			task_id = task_ids[j];
			if (_tasks_dic.TryGetValue(task_id,out task))
			{
				if (task.status == CharacterTask.STATUS_CAN_ACCEPT ||
					task.status == CharacterTask.STATUS_INPROGRESS)
				{
					r = true;
					break;
				}
				
			}
		}
		return r;
	}

	public bool HasCanGetTask()
	{
		// Same acceptable-or-in-progress test as HasUnfinishedTasks, applied to every held task.
		bool r=false;
		CharacterTask task;
		foreach (var kv in TaskList)
		{
			task = kv;
			if (task.status==CharacterTask.STATUS_CAN_ACCEPT)
			{
				r = true;
				break;
			}
			else if (task.status == CharacterTask.STATUS_INPROGRESS)
			{
				r = true;
				break;
			}
		}
		return r;
	}

	//与npc的任务
	public CharacterTask GetNextTaskByNpc(int sceneaoi_id, int exclude_task_id=0)
	{
		// Returns the first task in sort order that this NPC can act on. A task matches when it is
		// acceptable and the NPC is accept_npc_id, when it is in progress with dst_sort_id 3 and
		// the NPC is deliver_npc_id, or when it is done and the NPC is deliver_npc_id.
		// exclude_task_id skips one task; the default 0 skips any task whose id is 0.
		CharacterTask r = null;
		TaskBase dealed_task;
		foreach (var task in _task_list)
		{
			dealed_task = task.task_base;
			// The error is only logged, and the loop goes on to read fields of the same null base.
			if (dealed_task == null)
			{
				Log.LogError("找不到任务基础数据：{0},{1}", new object[] { task.task_id, task.task_base == null });
			}
			if (exclude_task_id == task.task_id) continue;

			if (task.status == CharacterTask.STATUS_CAN_ACCEPT)
			{
				if (dealed_task.accept_npc_id == sceneaoi_id)
				{
					r = task;
					break;
				}
			}
			else if (task.status == CharacterTask.STATUS_INPROGRESS && dealed_task.dst_sort_id == 3)
			{
				if (dealed_task.deliver_npc_id == sceneaoi_id)
				{
					r = task;
					break;
				}
			}
			else if (task.status == CharacterTask.STATUS_DONE)
			{
				if (dealed_task.deliver_npc_id == sceneaoi_id)
				{
					r = task;
					break;
				}
			}
		}
		return r;
	}

	//获取与npc相关的任务列表
	public List<CharacterTask> GetTaskListByNpc(int sceneaoi_id)
	{
		// Unlike GetNextTaskByNpc, an in-progress task matches its deliver NPC whatever its
		// dst_sort_id, and every match is collected.
		List<CharacterTask> r= new List<CharacterTask>();
		CharacterTask task;
		TaskBase dealed_task;
		foreach (var kv in _task_list)
		{
			task = kv;
			dealed_task = task.task_base;
			if(dealed_task==null)
			{
				Log.LogError("找不到任务基础数据：{0},{1}", new object[] { task.task_id, task.task_base == null });
			}

			if (task.status == CharacterTask.STATUS_CAN_ACCEPT)
			{
				
				if (dealed_task.accept_npc_id == sceneaoi_id)
					r.Add(task);
			}
			else if (task.status == CharacterTask.STATUS_INPROGRESS)
			{
				if (dealed_task.deliver_npc_id == sceneaoi_id)
					r.Add(task);
			}
			else if (task.status == CharacterTask.STATUS_DONE)
			{
				if (dealed_task.deliver_npc_id == sceneaoi_id)
					r.Add(task);
			}
		}

		return r;
	}

	public HeadTaskState GetHeadTaskState(List<CharacterTask> list)
	{
		if (list == null) return HeadTaskState.None;
		bool is_can_acc, is_done, is_inprogress;
		is_can_acc = is_done = is_inprogress = false;

		if (list != null)
			foreach (var v in list)
			{
				if (v.status == CharacterTask.STATUS_CAN_ACCEPT)
					is_can_acc = true;
				else if (v.status == CharacterTask.STATUS_INPROGRESS)
					is_inprogress = true;
				else if (v.status == CharacterTask.STATUS_DONE)
					is_done = true;
			}

		// Priority is Done, then CanAccept, then InProgress. A list holding one in-progress task
		// and one acceptable task yields CanAccept.
		return is_done ? HeadTaskState.Done
			: is_can_acc ? HeadTaskState.CanAccept
			: is_inprogress ? HeadTaskState.InProgress : HeadTaskState.None;
	}

	public void OnRoleLevelUpdate()
	{
		bool show_not_ready=false;
		int level = PluginMM.role.model.role.level;
		// Status changes do not affect order, since the sort key is task_sort_id, so no re-sort is
		// needed. The event fires once, and only if at least one task was promoted.
		foreach(var task in _task_list)
		{
			if(task.status==CharacterTask.STATUS_NOT_READY)
			{
				TaskBase dealed=task.task_base;
				if(dealed.character_level_min<=level)
				{
					task.status=CharacterTask.STATUS_CAN_ACCEPT;
					if(!show_not_ready)
					{
						show_not_ready=true;
					}
				}
			}
		}

		if (show_not_ready && TaskUpdateEvent != null)
			TaskUpdateEvent();
	}

	public CharacterTask GetNeedGuideMLineTask()
	{
		CharacterTask r = null;
		foreach (var task in _task_list)
		{
			// Only tasks with task_sort_id 1 are considered; NOT_READY ones are skipped by the
			// status test below.
			if (task.task_base.task_sort_id != 1) continue;

			if (task.status == CharacterTask.STATUS_CAN_ACCEPT
				|| task.status == CharacterTask.STATUS_INPROGRESS
				|| task.status == CharacterTask.STATUS_DONE)
			{
				r = task;
				break;
			}
		}
		return r;
	}

	/// <summary>
	/// 自动做任务不能做：需要杀的怪如果不在当前场景，就不能自动做
	/// </summary>
	public List<int> GetCurTaskKillMonsterBaseIds()
	{
		// Collects dst_obj_id for in-progress tasks with dst_sort_id 5 that target the current
		// scene; ids of 0 or less are left out.
		int scene_id = PluginMM.scene.model.scene_id;
		List<int> arr = new List<int>();
		foreach(var task in _task_list)
		{
			if(task.status == CharacterTask.STATUS_INPROGRESS)
			{
				var task_base = task.task_base;
				if(task_base.dst_scene_id==scene_id && task_base.dst_sort_id==5 && task_base.dst_obj_id>0)
				{
					arr.Add(task_base.dst_obj_id);
				}
			}
		}
		return arr;
	}

	/// <summary>
	/// 是否有进行中或未提交的淬火塔的任务
	/// </summary>
	public bool isOwnNoDeliverTollgateTask(int scene_id)
	{
		bool r = false;
		foreach (var task in _task_list)
		{
			CharacterTask value = task;
			// Compares the status with the literals 1 and 2, not the named constants, and then
			// matches dst_sort_id 1 tasks in the given scene.
			if (value.status == 1 || value.status == 2)
			{
				var task_base = value.task_base;
				TaskBase dealed = task_base;
				if (dealed.dst_sort_id == 1 && dealed.dst_scene_id == scene_id)
				{
					r = true;
					break;
				}
			}
		}
		return r;
	}

	/// <summary>
	/// 获得第一个不是未达条件状态的主线任务
	/// </summary>
	public CharacterTask GetCurrentMainTask()
	{
		// Differs from GetNeedGuideMLineTask by accepting any status other than NOT_READY.
		CharacterTask r = null;
		
		if (_task_list != null)
		{
			foreach (var task in _task_list)
			{
				if (task.status != CharacterTask.STATUS_NOT_READY)
				{
					bool isMainTask = task.task_base.task_sort_id == 1;
					
					if (isMainTask)
					{
						r = task;
						break;
					}

				}
			}
		}
		
		return r;
	}

	// 当前任务 (主线)
	public CharacterTask CurrTask { get { return GetCurrentMainTask(); } }

	// 任务配置, 不看任务状态
	public TaskBase GetTaskBaseNoCheckState(int task_id)
	{
		return DB.TaskBaseMap[task_id];
	}

	// 任务机制类型 (dst_sort_id)
	public TaskKind GetTaskKind(int task_id)
	{
		TaskBase task_base = DB.TaskBaseMap[task_id];
		// Casts dst_sort_id straight to TaskKind; a null base yields 0.
		return task_base != null ? (TaskKind)task_base.dst_sort_id : 0;
	}
}
