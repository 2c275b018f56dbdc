/*
 * Drives a unit's on-screen behaviour. It saves and restores the body's animation states, and it
 * runs commands as coroutines through two task runners. A command reaches _CheckNextCommand in one
 * of two ways: as a single pending client command from SetNextCommand, or from a FIFO queue filled
 * by PushSimulateCommand. The chosen coroutine starts on the main task made by InitCommand, so
 * InitCommand must run before any command or UpdateCommand call. UpdateCommand runs once per
 * frame: it dispatches while _is_block is zero, ticks both runners and clears _cur_cmd once the
 * main task is done.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using obj;
using resource;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// 单位表现行为，负责行为模式的逻辑处理
/// </summary>
public partial class ObjBehaviour : MonoBehaviour
{
	#region 动画与效果数据

	/// <summary>
	/// 保存当前的动画状态
	/// </summary>
	public object SaveCustomAnimStatus()
	{
		// Builds copies of the body part's animation states; the list is returned as object and is
		// meant to be passed back to RestoreCustomAnimStatus.
		var list = new List<AnimationStateInfo>();
		var part = _appear.GetPart(ObjDefine.PART_BODY);
		var anim = part.GetAnimation();
		foreach (AnimationState state in anim)
		{
			// Skips the stop clip, disabled states and states outside layer 41, so only active
			// states on that layer are kept.
			if (state.name == ObjDefine.ANIM_STOP)
				continue;

			//只存储启用状态
			if (!state.enabled)
				continue;

			//只存储原动画层
		    if (state.layer != 41)
		        continue;

			var info = new AnimationStateInfo();
			info.CopyFrom(state);
			list.Add(info);
		}

		return list;
	}

	/// <summary>恢复保存的动画状态</summary>
	public void RestoreCustomAnimStatus(object obj)
	{
		// The argument must be the list from SaveCustomAnimStatus; any other type throws
		// InvalidCastException at this cast.
		var list = (List<AnimationStateInfo>)obj;
		var part = _appear.GetPart(ObjDefine.PART_BODY);
		var anim = part.GetAnimation();

		foreach (var info in list)
		{
			var name = info.name;
			AnimClipBundle bundle = null;
			AnimationClip clip = null;

			// A clip the Animation no longer holds is rebuilt from its custom animation bundle and
			// re-added under the saved name, but only if that bundle has finished loading.
			if (anim.GetClip(name) == null)
			{
				var file = _appear.GetAnimFileName(part, ObjAnimType.Custom, name);
				bundle = BundleManager.GetBundle<AnimClipBundle>(file, true);
				if (bundle.IsDone)
				{
					clip = bundle.Build() as AnimationClip;
					anim.AddClip(clip, name);
				}
			}

			var state = anim[name];
			// Saved fields are applied before Play, and every saved state is played in list order.
			info.CopyTo(state);

			anim.Play(name);
		}
	}

	/// <summary>
	/// 测试动作
	/// </summary>
	public void TestAnim()
	{
		_appear.Notice(ObjNotice.OnPlaySkillStart, ObjDefine.ANIM_SKILL);
	}

	#endregion


	#region 动作

	/// <summary>
	/// 初始化命令列表
	/// </summary>
	private void InitCommand()
	{
		// Main commands and side tasks use separate runners, so ClearCommand can stop main work
		// while side tasks keep running.
		_main_task_list = new TaskRunner();
		_sub_task_list = new TaskRunner();
		_main_task = AddTask();
	}

	/// <summary>
	/// 调试指令
	/// </summary>
	public string DumpCommand()
	{
		var sb = new StringBuilder();
		sb.AppendFormat("<b>aoid:{0}</b>\n", _data.aoi_id);

		var tasks = _main_task_list.GetRunningTasks();
		for (int i = 0; i < tasks.Length; i++)
		{
			var t = tasks[i];
			sb.AppendFormat("{0}\n", t);
		}

		tasks = _sub_task_list.GetRunningTasks();
		for (int i = 0; i < tasks.Length; i++)
		{
			var t = tasks[i];
			sb.AppendFormat("{0}\n", t);
		}

		return sb.ToString();
	}

	/// <summary>
	/// 申请任务
	/// </summary>
	private Task AddTask(bool is_main_task = true)
	{
		Task task;
		if (is_main_task)
			task = _main_task_list.AddTask();
		else
			task = _sub_task_list.AddTask();

		return task;
	}

	/// <summary>
	/// 获取任务数据
	/// </summary>
	private TaskData GetTaskData(bool create)
	{
		TaskData data;
		// With create false, this returns null when no TaskData is attached; with create true, a
		// new one is attached and returned.
		data = Task.GetData() as TaskData;
		if (data != null)
			return data;
		if (!create)
			return null;

		data = new TaskData();
		Task.SetData(data);
		return data;
	}

	/// <summary>
	/// 设置当前任务无法停止
	/// </summary>
	private void SetCantInterrupt()
	{
		var data = GetTaskData(true);
		data.cant_interrupt = true;
	}

	/// <summary>
	/// 判断当前任务是否能够停止
	/// </summary>
	private static bool _IsCanInterrupt(object data)
	{
		var task_data = data as TaskData;
		// A task without TaskData counts as interruptible; only one marked by SetCantInterrupt
		// refuses.
		return task_data == null || !task_data.cant_interrupt;
	}

	/// <summary>
	/// 中断某一个指令
	/// </summary>
	private void Interrupt(Task task, IEnumerator e)
	{
		// The replacement coroutine runs e and then an empty step; _IsCanInterrupt is passed as
		// the check applied to the task's data.
		task.Interrupt(_Interrupt(e), _IsCanInterrupt);
	}

	private IEnumerator _Interrupt(IEnumerator e)
	{
		yield return e;
		// _CL_BeforeDestroy.MoveNext returns false on its first call, so this step ends at once.
		yield return new _CL_BeforeDestroy(this);
	}

	/// <summary>
	/// 销毁命令
	/// </summary>
	private void ClearCommand(bool is_destroy)
	{
		// Sub tasks stop only on destroy; pending client and simulated commands are dropped either
		// way.
		_main_task_list.Stop();
		if (is_destroy)
			_sub_task_list.Stop();
		_is_block = 0;
		_cur_cmd = null;
		_next_client_cmd = null;
		_simulate_cmd_list = null;
	}

	/// <summary>
	/// 行为帧驱动
	/// </summary>
	private void UpdateCommand()
	{
		if (_is_block == 0 && IsAlive)
			_CheckNextCommand();

		// While the main task is idle, default AI is set at most once per second. For example, a
		// check at Time.time 10.2 allows the next one after 11.2.
		if (Time.time > _time_check_idle && _main_task.IsDone)
		{
			_time_check_idle = Time.time + 1f;
			SetDefaultAI();
		}

		_main_task_list.Update();
		_sub_task_list.Update();

		// Cleared after both runners update, so IsCommandName returns false once the command's
		// coroutine has finished.
		if (_main_task.IsDone)
			_cur_cmd = null;
	}

	/// <summary>
	/// 是否能够做这个动作
	/// </summary>
	private bool IsCanDo(CmdType type)
	{
		var ret = false;
		// Fight and Action are refused while InXuanFengzhan returns true; every other type is
		// allowed.
		var b = !InXuanFengzhan() || (type != CmdType.Fight && type != CmdType.Action);

		if (b)
			ret = true;

		return ret;
	}

	/// <summary>
	/// 设置下一条指令
	/// </summary>
	private void SetNextCommand(string name, CmdType type, IEnumerator cmd)
	{
		Assert.AssertTrue(_is_client, "channel denied.");

		if (!IsAlive && IsMainRole)
			Log.LogError("<error: outof simulate command function, dead obj cant set command.>");

		Assert.AssertTrue(IsAlive, "<{0} - can't push client anim command to server-side.>");
		Trace("<{0} - {1} - is_block:{2} - alive obj station set command.>", name, type);

		var b = IsCanDo(type);
		if (b)
		{
			// A newer client command overwrites one still waiting, so only the latest pending
			// command survives.
			_next_client_cmd = new CmdInfo {name = name, type = type, func = cmd};
			_CheckNextCommand();
			return;
		}
		Trace("command was lost too many.");
	}

	/// <summary>
	/// 添加待模拟/预处理的行为
	/// </summary>
	private void PushSimulateCommand(string name, CmdType type, IEnumerator proc)
	{
		Assert.AssertTrue(!_is_client, "channel denied.");
		Assert.AssertTrue(IsAlive, "<{0} - can't push client anim command to server-side.>");
		Trace("add simulate anim:{0} - {1}", name, type);
		// The queue is created lazily, and ClearCommand sets it back to null.
		if (_simulate_cmd_list == null)
		{
			_simulate_cmd_list = new Queue<CmdInfo>();
		}
		var simulate_command = new CmdInfo();
		simulate_command.name = name;
		simulate_command.type = type;
		simulate_command.func = proc;
		_simulate_cmd_list.Enqueue(simulate_command);
		_CheckNextCommand();
	}

	/// <summary>
	/// 总的指令管理器
	/// </summary>
	private void _CheckNextCommand()
	{
		//当前指令运行中
		if (_is_block > 0)
			return;

		// A waiting client command wins; a queued simulated command is taken only when none is
		// waiting.
		CmdInfo cmd_info = _next_client_cmd;
		if (cmd_info != null)
		{
			_next_client_cmd = null;
		}
		else if (_simulate_cmd_list != null)
		{
			//如果有服务器同步过来指令
			if (_simulate_cmd_list.Count > 0)
			{
				cmd_info = _simulate_cmd_list.Dequeue();
			}
		}

        if (cmd_info == null )
            return;

		Trace("{0} - {1} - skill start.", cmd_info.name, cmd_info.type);
		IEnumerator cb = cmd_info.func;
		cmd_info.func = null;
		_cur_cmd = cmd_info;
		// The same main task is reused for every command, so _cur_cmd and _main_task.IsDone
		// describe the latest started command.
		_main_task.Start(cb);
	}

	/// <summary>
	/// 获取下一条指令
	/// </summary>
	private CmdInfo PeekSimulateCmd()
	{
		// Returns the next simulated command without removing it, or null if the queue is absent
		// or empty.
		return _simulate_cmd_list != null && _simulate_cmd_list.Count > 0 ? _simulate_cmd_list.Peek() : null;
	}

	/// <summary>
	/// 判断名字是否一致
	/// </summary>
	private bool IsCommandName(string name)
	{
		return _cur_cmd != null && _cur_cmd.name == name;
	}
#endregion

	/// <summary>
	/// 打断的指令结束后的一步; 它的内容不在树里: 马上结束
	/// </summary>
	private sealed class _CL_BeforeDestroy : IEnumerator
	{
		private readonly ObjBehaviour _owner;

		public _CL_BeforeDestroy(ObjBehaviour owner)
		{
			_owner = owner;
		}

		public object Current { get { return null; } }
		public bool MoveNext() { return false; }
		public void Reset() { }
	}
}
