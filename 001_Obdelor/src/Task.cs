using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 游戏自己的协程调度, 由 App.Update 驱动 (Task.UpdateAll).
/// 一个 Task 是一条调用栈: yield return Task.Call(fn) 把 fn 压栈同步执行, fn 结束后回到调用者.
/// yield 的值:
///   null            等一帧
///   int/float(ms)   等待毫秒数
///   Task            Task.Call 的结果 -> 压栈调用; 独立运行的 Task -> 等它结束
///   IEnumerator     压栈调用
///   WaitForSeconds  等待游戏时间 (Time.time) 的秒数, 同 Unity 的调度
///   其它            带 isDone / keepWaiting 属性的对象 (WWW, AsyncOperation ...) -> 等待完成
/// Task.SetLeave 给当前栈帧登记离开时的清理, 栈帧结束或 Task 被 Stop 时执行.
/// </summary>
public class Task : IEnumerator
{
	class Frame
	{
		public IEnumerator fn;
		public List<Delegate> leave_list;
	}

	class DelayItem
	{
		public string name;
		public float time;
		public Action act;
	}

	static List<Task> s_task_list = new List<Task>();
	static List<DelayItem> s_delay_list = new List<DelayItem>();
	static Task s_current;

	bool _global;
	bool _running;
	int _gen;
	List<Frame> _stack = new List<Frame>();
	List<Task> _sub_tasks;
	Task _parent;
	float _wait_until;
	object _wait_obj;
	string _return_msg;
	object _data;

	// Task.Call 生成的调用帧, 不独立运行
	IEnumerator _call_fn;

	public Task() : this(true)
	{
	}

	/// <param name="global">true: 不随场景结束; false: 属于场景对象, StopAll(false) 时停止</param>
	public Task(bool global)
	{
		_global = global;
	}

	Task(IEnumerator call_fn, bool is_call)
	{
		_call_fn = call_fn;
		_global = true;
	}

	public bool IsRunning { get { return _running; } }
	public bool IsDone { get { return !_running; } }

	/// <summary>按帧推进: 运行中的 Task 已由 UpdateAll 每帧推进, 这里不再重复</summary>
	public void Update()
	{
	}
	public bool IsGlobal { get { return _global; } }

	/// <summary>是否就是正在推进的 Task</summary>
	public bool IsCurrent { get { return s_current == this; } }

	/// <summary>Task 上登记的数据 (Task.SetData)</summary>
	public List<object> GetTmpDatas()
	{
		var list = new List<object>();
		if (_data != null)
			list.Add(_data);
		return list;
	}

	/// <summary>打断正在跑的内容改跑 fn; can_interrupt 按登记的数据回答 false 时不打断</summary>
	public void Interrupt(IEnumerator fn, Func<object, bool> can_interrupt)
	{
		if (_running && can_interrupt != null && !can_interrupt(_data))
			return;
		Start(fn);
	}

	public void Start(IEnumerator fn)
	{
		Stop();
		if (fn == null)
			return;
		_running = true;
		_gen++;
		_return_msg = null;
		_wait_until = 0;
		_wait_obj = null;
		_stack.Add(new Frame { fn = fn });
		s_task_list.Add(this);
		Step();
	}

	public void Stop()
	{
		if (!_running)
			return;
		_running = false;
		_gen++;
		s_task_list.Remove(this);
		if (_sub_tasks != null)
		{
			var subs = _sub_tasks.ToArray();
			_sub_tasks.Clear();
			foreach (var t in subs)
				t.Stop();
		}
		if (_parent != null)
		{
			if (_parent._sub_tasks != null)
				_parent._sub_tasks.Remove(this);
			_parent = null;
		}
		// 从栈顶往下执行离开回调
		var prev = s_current;
		s_current = this;
		try
		{
			for (int i = _stack.Count - 1; i >= 0; i--)
				InvokeLeaveList(_stack[i]);
		}
		finally
		{
			s_current = prev;
		}
		_stack.Clear();
		_wait_obj = null;
	}

	static void InvokeLeaveList(Frame frame)
	{
		var list = frame.leave_list;
		if (list == null)
			return;
		frame.leave_list = null;
		for (int i = list.Count - 1; i >= 0; i--)
		{
			try
			{
				System.Action sys_act = list[i] as System.Action;
				global::Action game_act = list[i] as global::Action;
				if (sys_act != null)
					sys_act();
				else if (game_act != null)
					game_act();
				else
					list[i].DynamicInvoke();
			}
			catch (Exception e)
			{
				Log.LogError("Task leave failed: {0}", e);
			}
		}
	}

	bool IsWaiting()
	{
		if (_wait_until > 0)
		{
			if (UnityEngine.Time.realtimeSinceStartup < _wait_until)
				return true;
			_wait_until = 0;
		}
		if (_wait_obj != null)
		{
			if (!IsObjDone(_wait_obj))
				return true;
			_wait_obj = null;
		}
		return false;
	}

	static bool IsObjDone(object obj)
	{
		Task t = obj as Task;
		if (t != null)
			return !t._running;
		var type = obj.GetType();
		var p = type.GetProperty("keepWaiting");
		if (p != null && p.PropertyType == typeof(bool))
			return !(bool)p.GetValue(obj, null);
		p = type.GetProperty("isDone") ?? type.GetProperty("IsDone");
		if (p != null && p.PropertyType == typeof(bool))
			return (bool)p.GetValue(obj, null);
		return true;
	}

	void Step()
	{
		if (!_running || IsWaiting())
			return;

		var prev = s_current;
		s_current = this;
		int gen = _gen;
		try
		{
			while (_running && gen == _gen && _stack.Count > 0)
			{
				Frame frame = _stack[_stack.Count - 1];
				bool more;
				try
				{
					more = frame.fn.MoveNext();
				}
				catch (Exception e)
				{
					MyExpception.HandleException(e);
					if (gen == _gen)
						Stop();
					return;
				}
				if (!_running || gen != _gen)
					return;
				if (!more)
				{
					_stack.RemoveAt(_stack.Count - 1);
					InvokeLeaveList(frame);
					continue;
				}

				object y = frame.fn.Current;
				if (y == null)
					return;
				Task t = y as Task;
				if (t != null)
				{
					if (t._call_fn != null)
					{
						_return_msg = null;
						_stack.Add(new Frame { fn = t._call_fn });
						continue;
					}
					if (t._running)
					{
						_wait_obj = t;
						return;
					}
					continue;
				}
				IEnumerator ie = y as IEnumerator;
				if (ie != null)
				{
					_stack.Add(new Frame { fn = ie });
					continue;
				}
				if (y is int || y is long || y is float || y is double || y is uint)
				{
					float ms = Convert.ToSingle(y);
					_wait_until = UnityEngine.Time.realtimeSinceStartup + ms / 1000f;
					return;
				}
				if (y is bool || y is string || y.GetType().IsEnum)
					return;
				if (y is UnityEngine.WaitForSeconds)
				{
					float until = UnityEngine.Time.time + (float)y.GetType().GetField("m_Seconds", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(y);
					y = new UnityEngine.WaitUntil(() => UnityEngine.Time.time >= until);
				}
				_wait_obj = y;
				return;
			}
			if (_running && gen == _gen && _stack.Count == 0)
			{
				_running = false;
				s_task_list.Remove(this);
				if (_parent != null && _parent._sub_tasks != null)
					_parent._sub_tasks.Remove(this);
				_parent = null;
			}
		}
		finally
		{
			s_current = prev;
		}
	}

	/// <summary>每帧由 App.Update 调用</summary>
	public static void UpdateAll()
	{
		if (s_task_list.Count > 0)
		{
			var list = s_task_list.ToArray();
			foreach (var t in list)
				t.Step();
		}
		if (s_delay_list.Count > 0)
		{
			float now = UnityEngine.Time.realtimeSinceStartup;
			var list = s_delay_list.ToArray();
			foreach (var item in list)
			{
				if (item.time > now || !s_delay_list.Remove(item))
					continue;
				try
				{
					item.act();
				}
				catch (Exception e)
				{
					MyExpception.HandleException(e);
				}
			}
		}
	}

	/// <summary>停止所有 Task, global==false 时只停止属于场景的</summary>
	public static void StopAll(bool include_global)
	{
		foreach (var t in s_task_list.ToArray())
		{
			if (include_global || !t._global)
				t.Stop();
		}
		if (include_global)
			s_delay_list.Clear();
	}

	public static int RunningCount { get { return s_task_list.Count; } }

	// ---- 在协程中调用的静态方法 ----

	/// <summary>yield return Task.Call(fn): 同步调用子协程</summary>
	public static Task Call(IEnumerator fn)
	{
		return new Task(fn, true);
	}

	/// <summary>启动一个独立的 Task</summary>
	public static Task Run(IEnumerator fn)
	{
		Task t = new Task(true);
		t.Start(fn);
		return t;
	}

	/// <summary>在当前 Task 下并行运行, 当前 Task 结束时一起停止</summary>
	public static Task RunSubTask(IEnumerator fn)
	{
		Task parent = s_current;
		Task t = new Task(parent == null || parent._global);
		if (parent != null)
		{
			t._parent = parent;
			if (parent._sub_tasks == null)
				parent._sub_tasks = new List<Task>();
			parent._sub_tasks.Add(t);
		}
		t.Start(fn);
		return t;
	}

	public static bool IsSubTaskRuning()
	{
		Task cur = s_current;
		if (cur == null || cur._sub_tasks == null)
			return false;
		return cur._sub_tasks.Exists(x => x._running);
	}

	/// <summary>给当前栈帧登记离开时的回调 (栈帧结束, 或 Task 被 Stop)</summary>
	public static void SetLeave(Action act)
	{
		AddLeave(act);
	}

	/// <summary>同上, 给声明为 System.Action 的回调; 其它写法 (lambda, 方法名) 都走上面的重载</summary>
	public static void SetLeave(System.Action act, bool system_action = true)
	{
		AddLeave(act);
	}

	static void AddLeave(Delegate act)
	{
		if (act == null)
			return;
		Task cur = s_current;
		if (cur == null || cur._stack.Count == 0)
		{
			Log.LogError("Task.SetLeave, not in task");
			return;
		}
		Frame frame = cur._stack[cur._stack.Count - 1];
		if (frame.leave_list == null)
			frame.leave_list = new List<Delegate>();
		frame.leave_list.Add(act);
	}

	/// <summary>立即执行当前栈帧登记的离开回调</summary>
	public static void InvokeLeave()
	{
		Task cur = s_current;
		if (cur == null || cur._stack.Count == 0)
			return;
		InvokeLeaveList(cur._stack[cur._stack.Count - 1]);
	}

	public static void StopCurrent()
	{
		if (s_current != null)
			s_current.Stop();
	}

	public static Task Current { get { return s_current; } }

	public static void SetReturnMsg(string msg)
	{
		if (s_current != null)
			s_current._return_msg = msg;
	}

	public static string GetReturnMsg()
	{
		return s_current != null ? s_current._return_msg : null;
	}

	public static void SetData(object data)
	{
		if (s_current != null)
			s_current._data = data;
	}

	public static object GetData()
	{
		return s_current != null ? s_current._data : null;
	}

	/// <summary>ms 毫秒后调用 act; name 不为空时同名的旧调用被替换</summary>
	public static void DelayCall(string name, float ms, Action act)
	{
		if (name != null)
			DelayCallCancel(name);
		s_delay_list.Add(new DelayItem
		{
			name = name,
			time = UnityEngine.Time.realtimeSinceStartup + ms / 1000f,
			act = act,
		});
	}

	public static void DelayCallCancel(string name)
	{
		s_delay_list.RemoveAll(x => x.name == name);
	}

	// ---- IEnumerator: 让 Task 也能在 Unity 的 StartCoroutine 中 yield ----

	object IEnumerator.Current { get { return _call_fn != null ? _call_fn.Current : null; } }

	bool IEnumerator.MoveNext()
	{
		if (_call_fn != null)
			return _call_fn.MoveNext();
		return _running;
	}

	void IEnumerator.Reset()
	{
	}
}
