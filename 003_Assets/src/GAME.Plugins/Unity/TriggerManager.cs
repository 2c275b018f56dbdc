/*
 * Drives a scene's scripted triggers. It loads a compiled trigger bundle, obtains the initial
 * table of per-index state values either locally or from the server, and then turns scene activity
 * into events sent to the TriggerRunner list. Loading moves through LoadState in a fixed order:
 * LoadFile while the bundle finishes, InitState while states are fetched, Ready until the scene
 * model is ready, then Start. Each Update in Start polls tasks, trigger boxes, timers and changed
 * states, which raise events such as BoxEnter, ObjectsDead and StateChange, and then ticks every
 * runner. Runners call back into the public methods to read and set states, globals and timers and
 * to spawn or kill objects. With the network flag these calls become server requests, whose
 * replies arrive through opcode callbacks registered at construction; without it, local state and
 * the local AI are used directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;

namespace scenario
{
    /// <summary>
    /// Construction registers the server callbacks right away, so an instance receives replies from
    /// creation onward. The handlers filter by scene instance id and/or load state instead.
    /// </summary>
    class TriggerManager
    {
        /// <summary>
        /// Load progress only moves forward within one load (None, LoadFile, InitState, Ready,
        /// Start). StopAll, a bundle without a script, or a state-size mismatch puts it back to
        /// None.
        /// </summary>
        enum LoadState
        {
            None,
            LoadFile,
            InitState,
            /// <summary>
            /// States are loaded, but the scene model or the scene root may not be ready yet;
            /// CheckStart retries from here.
            /// </summary>
            Ready,
            Start,
        }

        /// <summary>
        /// One entry per state index from the script's state table. state1 is the current value and
        /// time1 is the game time in ms when it was loaded or last changed. changed is a pending
        /// flag that UpdateState consumes to send StateChange to the runner bound to that index.
        /// </summary>
        class StateInfo
        {
            public bool changed;
            public long time1;
            public int state1;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // Only the value is printed, so GetStateStr yields a comma list such as "0,1,0".
                return string.Format("{0}", state1);
            }
        }

        public string FileName { [MethodImpl(MethodImplOptions.NoInlining)] get { return _fname; } }
        /// <summary>
        /// Runs the _WaitBundle coroutine; StopAll stops it before any new load begins.
        /// </summary>
        Task _load_task = new Task(true);
        LoadState _load_state;
        string _fname;
        TriggerAssembly _asm;                                       // 加载的编译后的对象
        TriggerRunner[] _list;                                      // 加载的触发器列表
        /// <summary>
        /// Named integer variables for scripts. The dictionary is created when a bundle with a
        /// script loads and set to null by StopAll, so the global accessors need a loaded script.
        /// </summary>
        Dictionary<string, int> _globals;
        bool _is_end_game;
        /// <summary>
        /// Cleared at the start of each Update. Marks set during that pass lead to a single
        /// UpdateAllObjHeight call at its end.
        /// </summary>
        bool _height_dirty;
        /// <summary>
        /// Set only while an object-specific ObjectsDead event is broadcast, so triggers can read
        /// it through CurrentEventObj inside their CheckAndRun.
        /// </summary>
        ObjBehaviour _cur_event_obj;

        public static bool EnableLog = false;       // 全局开关
        public static bool SkipTalk = false;

        static MaxSizeList<string> _logs = new MaxSizeList<string>(1024);
        /// <summary>
        /// 0 before any Update, 1 after an Update has begun with nothing traced yet, and 2 once
        /// that Update has written its header line.
        /// </summary>
        static int _log_state = 0;

        // ------------Area------------------
        List<AreaInfo> _area_list;
        /// <summary>
        /// The area last returned by GetRandomAreaId; it is reused when the requested type is
        /// "default".
        /// </summary>
        AreaInfo _last_area;

        List<BoxInfo> _box_list = new List<BoxInfo>();
        /// <summary>
        /// Scratch list swapped with a box's id list in UpdateBox, so the per-frame diff reuses two
        /// lists instead of allocating.
        /// </summary>
        List<string> _tmp_id_list = new List<string>();

        /// <summary>
        /// Time.time at or after which the next BoxStay check runs. A value of 0 makes the first
        /// Update check at once.
        /// </summary>
        float _time_check_stay;

        /// <summary>
        /// Cached from PluginMM.scene.model at construction; its scene_ins_id is stamped on some
        /// requests and compared against incoming replies.
        /// </summary>
        SceneModel _scene_model;

        bool _use_network;                          // 是否开启网络

        /// <summary>
        /// Null until OnLoadStates runs. Index i here matches a runner's StateIdx.
        /// </summary>
        StateInfo[] _state_infos;       // 每个状态阶段

        /// <summary>
        /// Phase ids the server reported as already finished in RecvInitStates; CheckStart replays
        /// them through OnFinishPhase after reaching Start.
        /// </summary>
        List<int> _init_dead_phases;      // 预先摧毁的阶段数量
        HashSet<int> _dead_phases;      // 已经摧毁的阶段数量
        /// <summary>
        /// Makes each nonzero phase spawn at most once per load; a phase counts as added before its
        /// request or local spawn is issued.
        /// </summary>
        HashSet<int> _added_phases;//已经添加阶段的数量

        List<TimerInfo> _timer_infos;

        int _send_states_len;                      // 发送的states数量,合理的情况下应该等于_states的数量

        List<TaskInfo> _task_list;
        /// <summary>
        /// The task the path guide currently points to. UpdateTask compares it by reference, so the
        /// guide is only shown again when the target changes.
        /// </summary>
        TaskInfo _task_cur_guide;
        bool _enable_guide;
        /// <summary>
        /// Phases of tasks passed over by SkipTask; spawn requests for these phases are refused.
        /// The set is null before InitTask and after ClearTask.
        /// </summary>
        HashSet<int> _skip_phase_ids;

        /// <summary>
        /// Tears down the current load: stops the loading coroutine and every runner, and drops the
        /// script, globals, boxes, areas, task guide and trace log. Phase, timer and state records
        /// are kept until InitNetwork resets them on the next StartLoad. Because _load_state
        /// becomes None, the network handlers that check the load state ignore late replies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StopAll()
        {
            _load_task.Stop();
            _load_state = LoadState.None;
            _fname = null;
            _asm = null;
            if (_list != null)
            {
                foreach (TriggerRunner script in _list)
                {
                    script.Stop();
                }
                _list = null;
            }
            _globals = null;
            ClearBoxs();
            ClearArea();
            ClearTask();
            ClearLogs();
        }

        /// <summary>
        /// True from the start of _WaitBundle until the state table arrives (LoadFile or
        /// InitState). It is false at Ready, so a loaded script still waiting for the scene is not
        /// reported as loading.
        /// </summary>
        public bool IsLoading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool result;
                if (_load_state == LoadState.LoadFile)
                {
                    result = true;
                }
                else if (_load_state == LoadState.InitState)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        public bool IsStart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                bool result;
                if (_load_state == LoadState.Start)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
                return result;
            }
        }

        public bool IsUseNetwork { [MethodImpl(MethodImplOptions.NoInlining)] get { return _use_network; } }

        /// <summary>
        /// Order matters here. StopAll first discards any previous load, then InitNetwork sets the
        /// mode and clears the per-load phase and timer records, and only after that does the
        /// coroutine begin.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void StartLoad(TriggerBundle bundle, bool use_network)
        {
            StopAll();
            InitNetwork(use_network);
            _load_task.Start(_WaitBundle(bundle));
        }

        /// <summary>
        /// Polls once per frame until the bundle is done. A bundle without a script leaves the
        /// manager in None with no runners. Otherwise every runner is bound to this manager before
        /// InitStates runs. In local mode InitStates can reach OnLoadStates and CheckStart
        /// synchronously, so the runners must already be bound by then.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerator _WaitBundle(TriggerBundle bundle)
        {
            _load_state = LoadState.LoadFile;

            while (!bundle.IsDone)
            {
                yield return null;
            }

            if (!bundle.HasScript)
            {
                _load_state = LoadState.None;
                yield break;
            }

            _fname = bundle.FileName;
            _asm = bundle.Asm;
            _list = bundle.RunnerList;
            _globals = new Dictionary<string, int>();

            for (int i = 0; i < _list.Length; ++i)
            {
                TriggerRunner runner = _list[i];
                runner.SetManager(this);
            }

            // 设置状态表
            byte[] states = _asm.GetStates();
            InitStates(states);
        }

        /// <summary>
        /// Linear search that returns the first runner with the id, or null. _list must be loaded,
        /// because Array.Find throws on a null array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TriggerRunner FindTriggerById(string id)
        {
            return Array.Find(_list, delegate (TriggerRunner x) { return x.Id == id; });
        }

        /// <summary>
        /// Only the first runner with that index is found, so a state index notifies a single
        /// runner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        TriggerRunner FindTriggerByStateIdx(int state_idx)
        {
            return Array.Find(_list, delegate (TriggerRunner x) { return x.StateIdx == state_idx; });
        }

        /// <summary>
        /// Returns -1 both when the id is unknown and when the runner's StateIdx is negative,
        /// meaning it is not bound to a state; raise_error only controls the log.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int FindStateIdxByTriggerId(string target_id, bool raise_error)
        {
            TriggerRunner runner = FindTriggerById(target_id);
            if (runner != null && runner.StateIdx >= 0)
            {
                return runner.StateIdx;
            }
            if (raise_error)
            {
                Log.LogError("{0}不是状态触发器", target_id);
            }
            return -1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHeightDirty()
        {
            _height_dirty = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEndGame()
        {
            _is_end_game = true;
        }

        public bool IsEndGame { [MethodImpl(MethodImplOptions.NoInlining)]get { return _is_end_game; } }

        /// <summary>
        /// Does nothing until loading has reached Ready and the scene model reports is_ready. It
        /// also stays in Ready when the scene root is missing, so a later call can retry. On
        /// success the sequence is fixed: boxes, areas and tasks are built before _load_state
        /// becomes Start, because ProcessEvent throws before Start. SceneEnter and then StateChange
        /// go to all runners, and only after that are phases finished before the load replayed as
        /// ObjectsDead events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CheckStart()
        {
            Trace("CheckStart,等待场景加载完毕");
            if (_load_state != LoadState.Ready)
            {
                return;
            }
            if (!global::PluginMM.scene.model.is_ready)
            {
                return;
            }
            Trace("启动场景");
            if (!InitBoxs())
            {
                return;
            }
            InitArea();
            InitTask();
            Trace("CheckStart,state={0},file={1}", _fname, GetStateStr());
            _load_state = LoadState.Start;
            _is_end_game = false;
            Trace("CheckStart,当前全局对象={0}", Time.time);
            ProcessEvent(null, EventCommand.SceneEnter);
            ProcessEvent(null, EventCommand.StateChange);
            if (_init_dead_phases != null)
            {
                OnFinishPhase(_init_dead_phases);
            }
            Trace("ProcessEvent 结束");
        }

        /// <summary>
        /// Nothing runs before Start. While the game has not ended, tasks, boxes, timers and states
        /// are polled in that order. A timer that expires in local mode therefore gets its
        /// StateChange sent in the same Update. Runners keep ticking even after the end of the
        /// game.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update()
        {
            if (_load_state != LoadState.Start)
            {
                return;
            }
            LogStartUpdate();
            _height_dirty = false;
            if (!_is_end_game)
            {
                // 任务检查
                UpdateTask();
                UpdateBoxs();
                // 时间计时器
                UpdateTimer();
                UpdateState();
            }
            foreach (TriggerRunner trigger in _list)
            {
                trigger.Update();
            }
            if (_height_dirty)
            {
                _height_dirty = false;
                // 角色高度计算
                global::PluginMM.obj.UpdateAllObjHeight();
            }
            LogEndUpdate();
        }

        /// <summary>
        /// Builds one TriggerBase per call and hands that same object to every target runner in
        /// list order; a null runner means broadcast. It throws when not in Start, so the public
        /// FireEvent methods must not be called during loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ProcessEvent(TriggerRunner runner, EventCommand cmd, string arg1 = null, string arg2 = null)
        {
            if (_load_state != LoadState.Start)
            {
                throw new Exception("状态未就绪,不允许发送事件,是否提前调用了pc.start?" + cmd);
            }
            TriggerBase evt = new TriggerBase();
            evt.cmd = cmd.ToString();
            evt.arg1 = arg1;
            evt.arg2 = arg2;
            if (runner == null)
            {
                TriggerRunner[] list = _list;
                for (int i = 0; i < list.Length; ++i)
                {
                    TriggerRunner item = list[i];
                    item.CheckAndRun(evt, true);
                }
            }
            else
            {
                runner.CheckAndRun(evt, true);
            }
        }

        /// <summary>
        /// The trace_event flag on the event limits tracing to once per event object, even though a
        /// broadcast passes that object to many runners.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void TraceEvent(TriggerBase evt)
        {
            if (evt.trace_event)
            {
                return;
            }
            evt.trace_event = true;
            Trace("TriggerRunner.Run={0}", evt);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireEvent_ObjectsDead(int phase_id)
        {
            ProcessEvent(null, EventCommand.ObjectsDead, "phase=" + phase_id);
        }

        /// <summary>
        /// obj is visible through CurrentEventObj only for the length of this broadcast and is
        /// reset to null afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireEvent_ObjectsDead(string obj_id, global::ObjBehaviour obj = null)
        {
            _cur_event_obj = obj;
            ProcessEvent(null, EventCommand.ObjectsDead, "obj_id=" + obj_id);
            _cur_event_obj = null;
        }

        /// <summary>
        /// The main role, whose id is "main", gets BoxEnter or BoxLeave, while any other object
        /// gets BoxEnterObj or BoxLevelObj. Both variants carry box_id and obj_id as "key=value"
        /// arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FireEvent_Box(bool is_enter, string box_id, string obj_id)
        {
            EventCommand cmd;
            if (obj_id == "main")
            {
                if (is_enter)
                {
                    cmd = EventCommand.BoxEnter;
                }
                else
                {
                    cmd = EventCommand.BoxLeave;
                }
            }
            else
            {
                if (is_enter)
                {
                    cmd = EventCommand.BoxEnterObj;
                }
                else
                {
                    cmd = EventCommand.BoxLevelObj;
                }
            }
            ProcessEvent(null, cmd, "box_id=" + box_id, "obj_id=" + obj_id);
        }

        //主角站住事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FireEvent_Box_MainRoleStay(string box_id)
        {
            ProcessEvent(null, EventCommand.BoxStay, "box_id=" + box_id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireEvent_Game(string type)
        {
            ProcessEvent(null, EventCommand.GameEvent, "type=" + type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireEvent_Boss(string type)
        {
            ProcessEvent(null, EventCommand.BossEvent, "type=" + type);
        }

        //点击障碍物事件
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void FireEvent_TouchObj(string obj_id)
        {
            ProcessEvent(null, EventCommand.TouchObject, "obj_id=" + obj_id);
        }

        /// <summary>
        /// Sends RunTrigger only to the named runner instead of broadcasting. If no runner has that
        /// id, it logs and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TriggerRunner RunTrigger(string id)
        {
            TriggerRunner runner = FindTriggerById(id);
            if (runner == null)
            {
                Log.LogError("不存在的trigger:{0}", id);
                return null;
            }
            ProcessEvent(runner, EventCommand.RunTrigger);
            return runner;
        }

        public ObjBehaviour CurrentEventObj { [MethodImpl(MethodImplOptions.NoInlining)] get { return _cur_event_obj; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LogStartUpdate()
        {
            _log_state = 1;
        }

        /// <summary>
        /// Writes a closing line only if something was traced during this Update (state 2), so
        /// quiet frames leave nothing in the log. The state stays 2 afterwards, so traces between
        /// Updates get no header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LogEndUpdate()
        {
            if (_log_state == 2)
            {
                Trace("TriggerManager.Update end");
            }
        }

        /// <summary>
        /// The first Trace in an Update sees state 1, switches it to 2 and then recurses once to
        /// write a header with Time.time. The switch happens before the recursion, so it cannot
        /// loop. Every message is appended to _logs, and EnableLog also forwards it to Log.LogInfo.
        /// fmt is cast with "as string", so it has to be a string format.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Trace(System.Object fmt, params System.Object[] args)
        {
            if (_log_state == 1)
            {
                _log_state = 2;
                Trace("TriggerManager.Update,objState={0}", UnityEngine.Time.time);
            }
            String msg = String.Format(fmt as string, args);
            _logs.Add(msg);
            if (EnableLog)
            {
                Log.LogInfo(msg);
            }
        }

        public static List<string> Logs { [MethodImpl(MethodImplOptions.NoInlining)]get { return _logs.List; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearLogs()
        {
            _logs.Clear();
        }

        /// <summary>
        /// Needs _state_infos to be loaded; with states 0, 1, 0 it returns "0,1,0".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string GetStateStr()
        {
            return String.Join(",", System.Array.ConvertAll<StateInfo, string>(_state_infos, delegate (StateInfo x) { return x.ToString(); }));
        }

        /// <summary>
        /// Logs one multi-section report of the whole manager; state values and the added and dead
        /// phase sets are included only at Ready. The timer and dead-phase loops have no null check
        /// because both collections are created in the constructor and only ever replaced by
        /// another list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("\n\tFileName:{0},use_network:{1}, state={2}", _fname, _use_network, _load_state);
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------Script------");
            if (_asm != null)
                _asm.Dump(sb, "\n\t");
            if (_load_state == LoadState.Ready)
            {
                sb.AppendFormat("\n\t--------------------");
                String state = GetStateStr();
                sb.AppendFormat("\n\tstates={0}", state);
                sb.AppendFormat("\n\tadded_phases={0}", StringUtils.FormatArray(_added_phases.ToArray()));
                sb.AppendFormat("\n\tdead_phases={0}", StringUtils.FormatArray(_dead_phases.ToArray()));
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------Triggers------");
            if (_list != null)
            {
                foreach (TriggerRunner trigger in _list)
                {
                    trigger.Dump(sb, "\n\t");
                }
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------Box------");
            if (_box_list != null)
            {
                foreach (BoxInfo info in _box_list)
                {
                    sb.AppendFormat("\n\t{0}", info);
                }
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------Area------");
            if (_area_list != null)
            {
                foreach (AreaInfo info in _area_list)
                {
                    sb.AppendFormat("\n\t{0}", info);
                }
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------TASK------");
            if (_task_list != null)
            {
                foreach (TaskInfo info in _task_list)
                {
                    sb.AppendFormat("\n\t{0}", info);
                }
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------Timer------");
            foreach (TimerInfo info in _timer_infos)
            {
                sb.AppendFormat("\n\t{0}", info);
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------DeadPhases------");
            foreach (int phase_id in _dead_phases)
            {
                sb.AppendFormat("\n\t{0}", phase_id);
            }
            sb.AppendFormat("\n\t--------------------");
            sb.AppendFormat("\n\t------Globals------");
            if (_globals != null)
            {
                foreach (KeyValuePair<string, int> kv in _globals)
                {
                    sb.AppendFormat("\n\t{0}={1}", kv.Key, kv.Value);
                }
            }
            Log.LogInfo(sb.ToString());
        }

        /// <summary>
        /// Parses console text as CSV rows of TriggerBase, trims them and rejects any row whose
        /// cmd_type is "model"; any parse error or rejection is logged and nothing runs. The
        /// commands then run as one action block on a fresh TriggerRunner bound to this manager,
        /// started with a synthetic Start event through SceneTask. That runner is not added to
        /// _list, so Update does not tick it and broadcasts do not reach it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DebugRunScript(string text)
        {
            List<TriggerBase> script;
            try
            {
                String str = "\n收到控制台命令:" + text;
                script = CSV.Deserialize<TriggerBase>(text);
                TriggerBundle.TrimSpaces(script);
                foreach (TriggerBase cmd in script)
                {
                    if (cmd.cmd_type == "model")
                    {
                        throw new Exception("控制台中不允许设置模式");
                    }
                }
            }
            catch (Exception e)
            {
                Log.LogError("后台控制台命令解析出错:{0}\n{1}", text, e);
                return;
            }
            TriggerRunner script_runner = new TriggerRunner(this);
            ActionBlock action = new ActionBlock(null);
            TriggerBase start_cmd = new TriggerBase();
            start_cmd.cmd = EventCommand.Start.ToString();
            action.cmd_list.AddRange(script);
            SceneTask.Run(script_runner._RunLoop(action, start_cmd));
        }

        /// <summary>
        /// Raised by SetGlobal only when raise_event is true, whether or not the value actually
        /// changed.
        /// </summary>
        public event Action GlobalChangeEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGlobal(string name, int value, bool raise_event = false)
        {
            _globals[name] = value;
            if (raise_event && GlobalChangeEvent != null)
            {
                GlobalChangeEvent();
            }
        }

        /// <summary>
        /// Returns default_value for a missing name without storing it. HasGlobal is what tells a
        /// stored 0 apart from a missing name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetGlobal(string name, int default_value = 0)
        {
            int ret;
            bool fret = _globals.TryGetValue(name, out ret);
            if (!fret)
            {
                ret = default_value;
            }
            return ret;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasGlobal(string name)
        {
            return _globals.ContainsKey(name);
        }

        /// <summary>
        /// _area_list is null outside a started load, so AddArea and GetRandomAreaId only work
        /// after CheckStart has run this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitArea()
        {
            _area_list = new List<AreaInfo>();
            _last_area = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearArea()
        {
            _area_list = null;
            _last_area = null;
        }

        //添加一个刷怪区域
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddArea(string go_id, string[] types)
        {
            AreaInfo info = new AreaInfo();
            info.go_id = go_id;
            info.types = types;
            info.used_count = 0;
            _area_list.Add(info);
        }

        /// <summary>
        /// Picks uniformly among the matching areas that have been used the fewest times, which
        /// spreads spawns across areas. Example for type "a": areas X (types a, used 2), Y (a, used
        /// 0) and Z (a and b, used 0) leave Y and Z. If Y is drawn it becomes _last_area, its count
        /// goes to 1 and its go_id is returned, so the next "a" request can only draw Z. "default"
        /// skips the search and reuses _last_area, raising its count again. When nothing matches,
        /// the method returns null and keeps _last_area.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public String GetRandomAreaId(String type)
        {
            if (type == "default")
            {
                return GetLastAreaId();
            }

            // 先检查type
            List<AreaInfo> tmp = new List<AreaInfo>();
            int min_used = int.MaxValue;
            foreach (AreaInfo info in _area_list)
            {
                if (!ArrayUtils.Contains(info.types, type))
                    continue;
                tmp.Add(info);

                if (info.used_count < min_used)
                {
                    min_used = info.used_count;
                }
            }
            // min_used is the minimum over the matching areas only, so this keeps just the
            // least-used matches.
            tmp.RemoveAll(delegate (AreaInfo x) { return x.used_count != min_used; });
            if (tmp.Count == 0)
            {
                return null;
            }
            // Range with int arguments excludes the maximum, so idx falls in 0..Count-1.
            var idx = UnityEngine.Random.Range(0, tmp.Count);
            _last_area = tmp[idx];
            return GetLastAreaId();
        }

        /// <summary>
        /// The use is counted here, so both a random pick and a "default" reuse raise used_count.
        /// Returns null when nothing has been picked since InitArea.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private String GetLastAreaId()
        {
            String result;
            if (null == _last_area)
            {
                result = null;
            }
            else
            {
                _last_area.used_count++;
                result = _last_area.go_id;
            }
            return result;
        }

        /// <summary>
        /// Resetting _time_check_stay to 0 makes the first UpdateBoxs after a restart run the stay
        /// check at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearBoxs()
        {
            _box_list.Clear();
            _tmp_id_list.Clear();
            _time_check_stay = 0f;
        }

        /// <summary>
        /// Returns false only when the current bundle has no root, which keeps CheckStart from
        /// starting. A scene without a "Boxs" child is valid and simply has no boxes. The true
        /// argument includes inactive BoxBehaviour objects, and each one is wrapped in its own
        /// BoxInfo.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool InitBoxs()
        {
            ClearBoxs();
            List<BoxBehaviour> boxes = new List<BoxBehaviour>();
            GameObject root = global::PluginMM.scene.GetCurrentBundle().GetRoot();
            if (root == null)
            {
                Log.LogError("InitBoxs,scene root not found");
                return false;
            }
            Transform parent = root.transform.FindChild("Boxs");
            if (parent == null)
            {
                return true;
            }
            parent.GetComponentsInChildren<BoxBehaviour>(true, boxes);
            for (int i = 0; i < boxes.Count; ++i)
            {
                BoxInfo info = new BoxInfo(boxes[i]);
                _box_list.Add(info);
            }
            return true;
        }

        /// <summary>
        /// Enter and leave are checked every frame, but BoxStay is throttled. Once Time.time
        /// reaches _time_check_stay the check runs and the next one is set 0.5 s later. For
        /// example, a check at 10.0 is followed by one at the first frame at or after 10.5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateBoxs()
        {
            bool update_stay = false;
            if (Time.time >= _time_check_stay)
            {
                update_stay = true;
                _time_check_stay = Time.time + 0.5f;
            }
            for (int i = 0; i < _box_list.Count; ++i)
            {
                UpdateBox(_box_list[i], update_stay);
            }
        }

        /// <summary>
        /// Diffs this frame's object ids inside the box against last frame's. Ids that disappeared
        /// raise leave events first and new ids then raise enter events. If the main role is inside
        /// on a stay tick, BoxStay follows. Example: old [main, m1] and new [m1, m2] give BoxLeave
        /// for main, then BoxEnterObj for m2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateBox(BoxInfo info, bool update_stay)
        {
            string box_id = info.name;
            List<Collider> colliders = info.box.GetCurrentList();
            List<string> old_ids = info.obj_ids;
            List<string> new_ids = _tmp_id_list;
            global::PluginMM.obj.GetObjIds(colliders, new_ids);
            for (int i = 0; i < old_ids.Count; ++i)
            {
                string obj_id = old_ids[i];
                if (!new_ids.Contains(obj_id))
                {
                    FireEvent_Box(false, box_id, obj_id);
                }
            }
            for (int i = 0; i < new_ids.Count; ++i)
            {
                string obj_id = new_ids[i];
                if (!old_ids.Contains(obj_id))
                {
                    FireEvent_Box(true, box_id, obj_id);
                }
            }
            if (update_stay && new_ids.Contains("main"))
            {
                FireEvent_Box_MainRoleStay(box_id);
            }
            // The two lists are swapped rather than copied. The box keeps the new list, and its
            // old list becomes the scratch buffer for the next box.
            info.obj_ids = new_ids;
            _tmp_id_list = old_ids;
        }

        public TriggerManager()
        {
            SetupNetwork();
        }

        /// <summary>
        /// Creates the phase sets and timer list that InitNetwork later clears, and registers the
        /// four server message handlers. Each handler casts its argument to the matching packet
        /// type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupNetwork()
        {
            _scene_model = global::PluginMM.scene.model;
            _dead_phases = new HashSet<int>();
            _added_phases = new HashSet<int>();
            _timer_infos = new List<TimerInfo>();
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENARIO_INIT_STATES, RecvInitStates, typeof(PackScenario.M2C_SCENARIO_INIT_STATES));
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENARIO_UPDATE_STATE, RecvUpdateState, typeof(PackScenario.M2C_SCENARIO_UPDATE_STATE));
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENARIO_FINISH_PHASE, RecvFinishPhase, typeof(PackScenario.M2C_SCENARIO_FINISH_PHASE));
            OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENARIO_UPDATE_TIMER, RecvUpdateTimer, typeof(PackScenario.M2C_SCENARIO_UPDATE_TIMER));
        }

        /// <summary>
        /// Sends the script's initial state table and remembers its length, so RecvInitStates can
        /// reject a reply of a different size.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendInitStates(byte[] states)
        {
            PackScenario.C2M_SCENARIO_INIT_STATES obj = new PackScenario.C2M_SCENARIO_INIT_STATES();
            obj.scene_ins_id = (uint)_scene_model.scene_ins_id;
            obj.states = new List<byte>(states);
            _send_states_len = states.Length;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_INIT_STATES, obj);
        }

        /// <summary>
        /// Accepted only for the current scene instance and while waiting in InitState. A size
        /// mismatch logs, dumps the report and stops the whole load. Otherwise server times are
        /// converted to game milliseconds and the finished phases are kept for replay at start.
        /// Timers are rebuilt with only id and start/end times before OnLoadStates moves loading to
        /// Ready.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecvInitStates(object obj)
        {
            PackScenario.M2C_SCENARIO_INIT_STATES rep = (PackScenario.M2C_SCENARIO_INIT_STATES)obj;
            if ((int)rep.scene_ins_id != _scene_model.scene_ins_id)
            {
                return;
            }
            if (_load_state != LoadState.InitState)
            {
                return;
            }
            List<byte> states = rep.states;
            int count = states.Count;
            if (count != _send_states_len)
            {
                Trace("RecvInitStates,states count mismatch");
                Log.LogError("女娲大小{0}和C#传来的大小{1}不匹配!{2}", _send_states_len, count, _fname);
                Dump();
                StopAll();
                return;
            }
            StateInfo[] state_infos = new StateInfo[count];
            for (int i = 0; i < count; ++i)
            {
                StateInfo info = new StateInfo();
                // rep.times is read with the same index as rep.states, so the reply must carry one
                // time per state.
                info.time1 = TimeUtils.ServerTime2GameTimeMs((long)rep.times[i]);
                info.state1 = rep.states[i];
                state_infos[i] = info;
            }
            List<int> dead_phases = rep.finished_phase_ids;
            List<TimerInfo> timer_infos = null;
            if (rep.timer_infos != null)
            {
                timer_infos = new List<TimerInfo>();
                foreach (PackScenario.TimerInfo item in rep.timer_infos)
                {
                    TimerInfo timer = new TimerInfo();
                    timer.id = item.id;
                    timer.time_start = TimeUtils.ServerTime2GameTimeMs((long)item.time_start);
                    timer.time_end = TimeUtils.ServerTime2GameTimeMs((long)item.time_end);
                    timer_infos.Add(timer);
                }
            }
            Trace("RecvInitStates,OnLoadStates");
            OnLoadStates(state_infos, dead_phases, timer_infos);
        }

        /// <summary>
        /// The index and both values are cast to byte, so they must lie in 0..255; a larger value
        /// wraps, for example 256 becomes 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendSetState(int state_idx, int state_from, int state_to)
        {
            PackScenario.C2M_SCENARIO_SET_STATE obj = new PackScenario.C2M_SCENARIO_SET_STATE();
            obj.scene_ins_id = (uint)_scene_model.scene_ins_id;
            obj.state_idx = (byte)state_idx;
            obj.state_from = (byte)state_from;
            obj.state_to = (byte)state_to;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_SET_STATE, obj);
        }

        /// <summary>
        /// Accepted at Ready as well as Start. Before Start, _SetState stores the value without
        /// marking it changed, and the StateChange broadcast in CheckStart covers it. from is -1,
        /// so the server value is applied unconditionally.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecvUpdateState(object obj)
        {
            PackScenario.M2C_SCENARIO_UPDATE_STATE rep = (PackScenario.M2C_SCENARIO_UPDATE_STATE)obj;
            if ((int)rep.scene_ins_id != _scene_model.scene_ins_id)
            {
                return;
            }
            if (_load_state != LoadState.Ready && _load_state != LoadState.Start)
            {
                return;
            }
            Trace("RecvUpdateState,state_idx={0},state={1}", rep.state_idx, rep.state);
            _SetState(rep.state_idx, -1, rep.state);
        }

        /// <summary>
        /// ftp travels as 1 or 0; camp_id from ObjectAppear is not part of this packet.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendObjectAppear(int phase_id, int type, int num, bool ftp)
        {
            PackScenario.C2M_SCENARIO_ADD_OBJS obj = new PackScenario.C2M_SCENARIO_ADD_OBJS();
            obj.phase_id = phase_id;
            obj.type = type;
            obj.num = num;
            obj.ftp = ftp ? 1 : 0;
            obj.scene_ins_id = (uint)global::PluginMM.scene.model.scene_ins_id;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_ADD_OBJS, obj);
        }

        /// <summary>
        /// Only the first base id and the rectangle corners are sent, with num narrowed to a byte.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendObjectAddMultip(int phase_id, int aoi_type, int base_id, int num, Rect rc, bool ftp)
        {
            PackScenario.C2M_SCENARIO_ADD_DYN_OBJS obj = new PackScenario.C2M_SCENARIO_ADD_DYN_OBJS();
            obj.phase_id = phase_id;
            obj.aoi_type = (byte)aoi_type;
            obj.base_id = base_id;
            obj.num = (byte)num;
            obj.x1 = rc.xMin;
            obj.y1 = rc.yMin;
            obj.x2 = rc.xMax;
            obj.y2 = rc.yMax;
            obj.ftp = ftp ? 1 : 0;
            obj.scene_ins_id = (uint)global::PluginMM.scene.model.scene_ins_id;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_ADD_DYN_OBJS, obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendObjectAddSingle(int phase_id, int aoi_type, int base_id, float x, float y, bool ftp)
        {
            PackScenario.C2M_SCENARIO_ADD_DYN_OBJ obj = new PackScenario.C2M_SCENARIO_ADD_DYN_OBJ();
            obj.phase_id = phase_id;
            obj.aoi_type = (byte)aoi_type;
            obj.base_id = base_id;
            obj.x = x;
            obj.y = y;
            obj.ftp = ftp ? 1 : 0;
            obj.scene_ins_id = (uint)global::PluginMM.scene.model.scene_ins_id;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_ADD_DYN_OBJ, obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SendKillAllMonsters()
        {
            PackScenario.C2M_SCENARIO_KILL_ALL_MONSTER obj = new PackScenario.C2M_SCENARIO_KILL_ALL_MONSTER();
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_KILL_ALL_MONSTER, obj);
        }

        /// <summary>
        /// Ignored unless the load has started. Each phase id goes through OnFinishPhase, which
        /// drops ids already recorded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecvFinishPhase(object obj)
        {
            PackScenario.M2C_SCENARIO_FINISH_PHASE rep = (PackScenario.M2C_SCENARIO_FINISH_PHASE)obj;
            if (_load_state != LoadState.Start)
            {
                return;
            }
            foreach (int phase_id in rep.phase_ids)
            {
                Trace("RecvFinishPhase,phase_id={0}", phase_id);
                OnFinishPhase(phase_id);
            }
        }

        /// <summary>
        /// id and state_idx are narrowed to byte and duration to uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SendAddTimer(int id, int duration, int state_idx, bool can_add_time)
        {
            PackScenario.C2M_SCENARIO_ADD_TIMER obj = new PackScenario.C2M_SCENARIO_ADD_TIMER();
            obj.id = (byte)id;
            obj.duration = (uint)duration;
            obj.state_idx = (byte)state_idx;
            obj.can_add_time = (byte)(can_add_time ? 1 : 0);
            obj.scene_ins_id = (uint)global::PluginMM.scene.model.scene_ins_id;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENARIO_ADD_TIMER, obj);
        }

        /// <summary>
        /// A known id only gets its end time moved and its change_count raised. An unknown id
        /// creates a record holding just id, start and end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RecvUpdateTimer(object obj)
        {
            PackScenario.M2C_SCENARIO_UPDATE_TIMER rep = (PackScenario.M2C_SCENARIO_UPDATE_TIMER)obj;
            PackScenario.TimerInfo timer_info = rep.timer_info;
            int id = timer_info.id;
            long time_start = TimeUtils.ServerTime2GameTimeMs((long)timer_info.time_start);
            long time_end = TimeUtils.ServerTime2GameTimeMs((long)timer_info.time_end);
            TimerInfo info = GetTimerInfo(id);
            if (info != null)
            {
                info.time_end = time_end;
                info.change_count++;
                Trace("Timer id={0},time_end={1}", id, time_end);
            }
            else
            {
                info = new TimerInfo();
                info.id = id;
                info.time_start = time_start;
                info.time_end = time_end;
                _timer_infos.Add(info);
            }
        }

        /// <summary>
        /// Resets everything that describes one scenario run before a new load: states, initially
        /// finished phases, finished and spawned phase sets, and timers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitNetwork(bool use_network)
        {
            _use_network = use_network;
            _state_infos = null;
            _init_dead_phases = null;
            _dead_phases.Clear();
            _added_phases.Clear();
            _timer_infos.Clear();
        }

        /// <summary>
        /// In network mode the table is sent and loading waits in InitState for RecvInitStates.
        /// Locally, each state takes its byte value from the script with the current game time, and
        /// loading continues at once through OnLoadStates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitStates(byte[] states)
        {
            _load_state = LoadState.InitState;
            Trace("InitStates,use_network={0}", _use_network);
            if (_use_network)
            {
                SendInitStates(states);
                return;
            }
            StateInfo[] state_infos = new StateInfo[states.Length];
            long now = TimeUtils.GetGameTimeMs();
            for (int i = 0; i < states.Length; ++i)
            {
                StateInfo info = new StateInfo();
                info.time1 = now;
                info.state1 = states[i];
                state_infos[i] = info;
            }
            OnLoadStates(state_infos, null, null);
        }

        /// <summary>
        /// Ignored unless still in InitState, so a reply arriving after StopAll, or a second reply,
        /// has no effect. A null timer_infos clears the existing list instead of replacing it. The
        /// method ends by calling CheckStart, which starts at once if the scene is already ready.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoadStates(StateInfo[] state_infos, List<int> dead_phases, List<TimerInfo> timer_infos)
        {
            if (_load_state != LoadState.InitState)
            {
                return;
            }
            Trace("OnLoadStates");
            _state_infos = state_infos;
            _init_dead_phases = dead_phases;
            if (timer_infos != null)
            {
                _timer_infos = timer_infos;
            }
            else
            {
                _timer_infos.Clear();
            }
            _load_state = LoadState.Ready;
            CheckStart();
        }

        /// <summary>
        /// Returns -1 when SafeGet gives no entry for the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetState(int state_idx)
        {
            StateInfo info = ArrayUtils.SafeGet(_state_infos, state_idx);
            return info != null ? info.state1 : -1;
        }

        /// <summary>
        /// Unlike GetState, this indexes the array directly, so an invalid index throws. The value
        /// is the game time in ms of the last change, or of loading.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetStateStartTime(int state_idx)
        {
            StateInfo info = _state_infos[state_idx];
            return info.time1;
        }

        /// <summary>
        /// In network mode nothing changes locally: the request carries from and to, and the value
        /// only changes when RecvUpdateState arrives. Locally, from is ignored and to is applied
        /// directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetState(int state_idx, int from, int to)
        {
            if (_use_network)
            {
                SendSetState(state_idx, from, to);
            }
            else
            {
                _SetState(state_idx, -1, to);
            }
        }

        /// <summary>
        /// A state_from of 0 or more makes this a compare-and-set. With current value 0, (idx, 0,
        /// 1) sets 1, but a second (idx, 0, 1) is ignored because 1 is not 0. Setting the current
        /// value again keeps time1 and raises no event. changed is only flagged once the load has
        /// started, because earlier changes are covered by the StateChange broadcast in CheckStart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _SetState(int state_idx, int state_from, int state_to)
        {
            StateInfo info = _state_infos[state_idx];
            Trace("_SetState,idx={0},from={1},to={2},cur={3}", state_idx, state_from, state_to, info.state1);
            if (state_from >= 0 && info.state1 != state_from)
            {
                return;
            }
            if (info.state1 == state_to)
            {
                return;
            }
            if (_load_state == LoadState.Start)
            {
                info.changed = true;
            }
            info.time1 = TimeUtils.GetGameTimeMs();
            info.state1 = state_to;
        }

        /// <summary>
        /// Clears each flag before notifying. Several changes to one index between Updates
        /// therefore produce one StateChange, sent only to the runner bound to that index. Indexes
        /// with no runner are cleared without any event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateState()
        {
            for (int i = 0; i < _state_infos.Length; ++i)
            {
                StateInfo info = _state_infos[i];
                if (!info.changed)
                {
                    continue;
                }
                info.changed = false;
                TriggerRunner runner = FindTriggerByStateIdx(i);
                if (runner != null)
                {
                    ProcessEvent(runner, EventCommand.StateChange);
                }
            }
        }

        /// <summary>
        /// HashSet.Add returns false for an id already present. Each phase thus raises ObjectsDead
        /// at most once per load, whether it comes from the server, the initial list or a local
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnFinishPhase(int phase_id)
        {
            if (!_dead_phases.Add(phase_id))
            {
                return;
            }
            FireEvent_ObjectsDead(phase_id);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFinishPhase(List<int> phase_ids)
        {
            foreach (int phase_id in phase_ids)
            {
                OnFinishPhase(phase_id);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPhaseDead(int phase_id)
        {
            return _dead_phases.Contains(phase_id);
        }

        /// <summary>
        /// Every id must be finished; an empty array returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPhasesDead(int[] phase_ids)
        {
            foreach (int phase_id in phase_ids)
            {
                if (!_dead_phases.Contains(phase_id))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An object that can no longer be found counts as dead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsObjDead(string obj_id)
        {
            ObjBehaviour obj = global::PluginMM.obj.FindObjByObjId(obj_id, false);
            return obj == null || obj.IsDead;
        }

        /// <summary>
        /// Returns false when the game has ended, when SkipTask skipped the phase, or when a type 0
        /// spawn for a nonzero phase already happened; phase 0 and other types may repeat. The
        /// phase is marked as added before the spawn is dispatched. Needs a started load, because
        /// the skip set is null otherwise.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ObjectAppear(int phase_id, int type, int num, bool ftp, int camp_id)
        {
            if (_is_end_game)
            {
                return false;
            }
            if (IsPhaseSkip(phase_id))
            {
                return false;
            }
            if (type == 0 && phase_id != 0)
            {
                if (_added_phases.Contains(phase_id))
                {
                    return false;
                }
                _added_phases.Add(phase_id);
            }
            Trace("ObjectAppear,phase_id={0},type={1},num={2},ftp={3}", phase_id, type, num, ftp);
            if (_use_network)
            {
                SendObjectAppear(phase_id, type, num, ftp);
            }
            else
            {
                global::PluginMM.scene.LocalAI_AddPhaseObject(phase_id, type, num, ftp, camp_id);
            }
            return true;
        }

        /// <summary>
        /// Here any nonzero phase is one-shot, whatever the type. Over the network only
        /// base_ids[0], the position and ftp are sent. Locally, a base id is drawn from base_ids
        /// with probs and nothing spawns when the draw gives 0. The call still returns true in that
        /// case, and the phase stays marked.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ObjectAddSingle(int phase_id, string obj_id, int aoi_type, int item_type, int[] base_ids, int[] probs, float x, float y, int dir, bool ftp, int camp_id)
        {
            if (_is_end_game)
            {
                return false;
            }
            if (IsPhaseSkip(phase_id))
            {
                return false;
            }
            if (phase_id != 0)
            {
                if (_added_phases.Contains(phase_id))
                {
                    return false;
                }
                _added_phases.Add(phase_id);
            }
            Trace("ObjectAddSingle,phase_id={0},aoi_type={1},base_ids={2},ftp={3}", phase_id, aoi_type, base_ids, ftp);
            if (_use_network)
            {
                SendObjectAddSingle(phase_id, aoi_type, base_ids[0], x, y, ftp);
            }
            else
            {
                int base_id = GetRandomBaseId(base_ids, probs);
                if (base_id > 0)
                {
                    global::PluginMM.scene.LocalAI_AddCustomObj(obj_id, aoi_type, item_type, base_id, x, y, dir, phase_id, ftp, camp_id);
                }
            }
            return true;
        }

        /// <summary>
        /// Locally, num draws are made and failed draws are dropped, so fewer than num objects may
        /// appear. Positions come from RectUtils.GetRandomPos as a flat x, y list read two at a
        /// time. With same_base_id every object uses the first drawn id, and each object gets a
        /// random direction from 0 to 359.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ObjectAddMultip(int phase_id, string obj_id, int aoi_type, int item_type, int[] base_ids, int[] probs, int num, Rect rc, bool ftp, int camp_id, bool same_base_id)
        {
            if (_is_end_game)
            {
                return false;
            }
            if (IsPhaseSkip(phase_id))
            {
                return false;
            }
            if (phase_id != 0)
            {
                if (_added_phases.Contains(phase_id))
                {
                    return false;
                }
                _added_phases.Add(phase_id);
            }
            Trace("ObjectAddMultip,phase_id={0},aoi_type={1},base_ids={2},num={3},ftp={4}", phase_id, aoi_type, base_ids, num, ftp);
            if (_use_network)
            {
                SendObjectAddMultip(phase_id, aoi_type, base_ids[0], num, rc, ftp);
                return true;
            }
            List<int> ids = GetRandomBaseIds(base_ids, probs, num);
            int count = ids.Count;
            float space = 1f;
            // This aoi_type and item_type pair uses a spacing of 2 instead of 1 between random
            // positions.
            if (aoi_type == 7 && item_type == 3)
            {
                space = 2f;
            }
            List<float> positions = RectUtils.GetRandomPos(rc, count, space);
            int pos_idx = 0;
            for (int i = 0; i < count; ++i)
            {
                int base_id = same_base_id ? ids[0] : ids[i];
                float x = positions[pos_idx];
                float y = positions[pos_idx + 1];
                int dir = UnityEngine.Random.Range(0, 360);
                global::PluginMM.scene.LocalAI_AddCustomObj(obj_id, aoi_type, item_type, base_id, x, y, dir, phase_id, ftp, camp_id);
                pos_idx += 2;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 as "no id" when base_ids is empty or when the weighted index from probs falls
        /// outside base_ids. Without probs the pick is uniform. Example: base_ids {101, 102} with
        /// three weights can yield index 2, which logs an error and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int GetRandomBaseId(int[] base_ids, int[] probs)
        {
            if (base_ids == null || base_ids.Length <= 0)
            {
                return 0;
            }
            int idx;
            if (probs == null || probs.Length <= 0)
            {
                idx = UnityEngine.Random.Range(0, base_ids.Length);
            }
            else
            {
                idx = MathUtils.GetRandomIndex(probs);
            }
            if (idx >= base_ids.Length)
            {
                Log.LogError("GetRandomBaseId,idx={0},base_ids={1},probs={2}", idx, base_ids != null ? base_ids.Length : 0, probs != null ? probs.Length : 0);
                return 0;
            }
            return base_ids[idx];
        }

        /// <summary>
        /// Makes num independent draws and keeps only nonzero ids; a num of 0 or less gives an
        /// empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static List<int> GetRandomBaseIds(int[] base_ids, int[] probs, int num)
        {
            List<int> ids = new List<int>();
            for (int i = 0; i < num; ++i)
            {
                int base_id = GetRandomBaseId(base_ids, probs);
                if (base_id > 0)
                {
                    ids.Add(base_id);
                }
            }
            return ids;
        }

        /// <summary>
        /// camp_id and kill_boss only apply locally; the network request carries no fields.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ObjectDeadAll(int camp_id, bool kill_boss = true)
        {
            Trace("ObjectDeadAll");
            if (_use_network)
            {
                SendKillAllMonsters();
            }
            else
            {
                global::PluginMM.obj.LocalAI_KillAllMonsters(kill_boss, camp_id);
            }
        }

        /// <summary>
        /// Only the local AI can kill a single object; in network mode this just logs an error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ObjectDead(ObjBehaviour obj)
        {
            Trace("ObjectDead,obj={0}", obj);
            if (_use_network)
            {
                Log.LogError("ObjectDead,not supported with network");
            }
            else
            {
                global::PluginMM.obj.LocalAI_KillObj(obj);
            }
        }

        /// <summary>
        /// duration is in seconds, and each id may exist only once. Over the network only the
        /// request is sent, and the local record appears when RecvUpdateTimer arrives. Locally, a
        /// duration of 30 at game time 5000 ms gives time_end 35000 and remain_time 30000. When
        /// that runs out, UpdateTimer moves state_idx from 0 to 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTimer(int id, int duration, int state_idx, bool can_add_time)
        {
            if (GetTimerInfo(id) != null)
            {
                Log.LogError("AddTimer,timer {0} already exists", id);
                return;
            }
            Trace("AddTimer,id={0},duration={1},state_idx={2}", id, duration, state_idx);
            if (_use_network)
            {
                SendAddTimer(id, duration, state_idx, can_add_time);
                return;
            }
            long now = TimeUtils.GetGameTimeMs();
            int duration_ms = duration * 1000;
            TimerInfo info = new TimerInfo();
            info.id = id;
            info.state_idx = state_idx;
            info.duration = duration;
            info.can_add_time = can_add_time;
            info.time_start = now;
            info.time_end = now + duration_ms;
            info.is_end = false;
            info.remain_time = duration_ms;
            _timer_infos.Add(info);
        }

        /// <summary>
        /// Recomputes remain_time from time_end on each call. A timer ends once, when that reaches
        /// zero or below, and remain_time is clamped to 0. Only local mode acts on the end, through
        /// the guarded _SetState, so a state already moved off 0 stays as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTimer()
        {
            long now = TimeUtils.GetGameTimeMs();
            for (int i = 0; i < _timer_infos.Count; ++i)
            {
                TimerInfo info = _timer_infos[i];
                if (info.is_end)
                {
                    continue;
                }
                info.remain_time = info.time_end - now;
                if (info.remain_time > 0L)
                {
                    continue;
                }
                Trace("Timer end,id={0}", info.id);
                info.is_end = true;
                info.remain_time = 0L;
                if (!_use_network)
                {
                    _SetState(info.state_idx, 0, 1);
                }
            }
        }

        /// <summary>
        /// Extends every running timer that allows it by ms, moving time_end and remain_time
        /// together; ended timers are not revived.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTimer(int ms)
        {
            for (int i = 0; i < _timer_infos.Count; ++i)
            {
                TimerInfo info = _timer_infos[i];
                if (info.is_end || !info.can_add_time)
                {
                    continue;
                }
                info.time_end += ms;
                info.remain_time += ms;
                info.change_count++;
                Trace("Timer id={0},time_end={1}", info.id, info.time_end);
            }
        }

        /// <summary>
        /// Linear search that returns the first timer with the id, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TimerInfo GetTimerInfo(int id)
        {
            for (int i = 0; i < _timer_infos.Count; ++i)
            {
                TimerInfo info = _timer_infos[i];
                if (info.id == id)
                {
                    return info;
                }
            }
            return null;
        }

        // 计时器的显示 (剧情目标上的剩余时间)
        public TriggerManager TimeFgCtrl
        {
            get { return this; }
        }

        // 计时器 time_id 的剩余时间文字; fields 为显示的段数 (2: 分:秒, 3: 时:分:秒)
        public string GetUITimeText(int time_id, int fields)
        {
            TimerInfo info = GetTimerInfo(time_id);
            if (info == null)
                return "";
            long remain_ms = info.time_end - TimeUtils.GetGameTimeMs();
            return TimeUtils.Format_Time_By_Seconds((int)(remain_ms / 1000), fields >= 3);
        }

        /// <summary>
        /// CheckStart runs this before Start, so tasks can only be added once the scene is started;
        /// the guide starts enabled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitTask()
        {
            _task_list = new List<TaskInfo>();
            _skip_phase_ids = new HashSet<int>();
            _enable_guide = true;
        }

        /// <summary>
        /// The task list itself is left in place here and is replaced at the next InitTask.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearTask()
        {
            _task_cur_guide = null;
            _skip_phase_ids = null;
            _Task_HideGuide();
        }

        public TaskInfo CurrentTaskGuide { [MethodImpl(MethodImplOptions.NoInlining)] get { return _task_cur_guide; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPhaseSkip(int phase_id)
        {
            return _skip_phase_ids.Contains(phase_id);
        }

        /// <summary>
        /// target is the first unfinished task plus skip_count, clamped to the last task. If all
        /// tasks are finished it is also the last task, and an empty list returns Vector3.zero. All
        /// tasks before target are marked finished and their phases are added to the skip set, so
        /// their spawns are refused. Example: five tasks with 0 and 1 finished and a skip_count of
        /// 1 give target 3, so tasks 0 to 2 end up finished and task 3's position is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector3 SkipTask(int skip_count)
        {
            int target = int.MaxValue;
            for (int i = 0; i < _task_list.Count; ++i)
            {
                if (_task_list[i].state != TaskState.Finish)
                {
                    target = i + skip_count;
                    break;
                }
            }
            if (target >= _task_list.Count)
            {
                target = _task_list.Count - 1;
                if (target < 0)
                {
                    return Vector3.zero;
                }
            }
            for (int i = 0; i < target; ++i)
            {
                TaskInfo task = _task_list[i];
                task.state = TaskState.Finish;
                if (task.phase_ids != null)
                {
                    _skip_phase_ids.UnionWith(task.phase_ids);
                }
            }
            Trace("SkipTask,skip_count={0},target={1}", skip_count, target);
            return _task_list[target].pos.position;
        }

        /// <summary>
        /// The id is the task's position in the list, and tasks are worked through in the order
        /// they were added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTask(Transform pos, int[] phase_ids, string obj_id)
        {
            TaskInfo task = new TaskInfo();
            task.id = _task_list.Count;
            task.state = TaskState.Unknown;
            task.pos = pos;
            task.phase_ids = phase_ids;
            task.obj_id = obj_id;
            _task_list.Add(task);
            Trace("AddTask,{0}", task);
        }

        /// <summary>
        /// Tasks advance in order. The loop stops at the first task that is unfinished or that
        /// finished less than 1 second ago, so the next task is not evaluated before then. Example:
        /// if task 0 finished at 10.0, task 1 is not looked at during the Update at 10.4 and is
        /// updated from 11.0 on. The guide is then pointed at the first eligible task, and the path
        /// guide is only touched when the target changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateTask()
        {
            float now = Time.time;
            for (int i = 0; i < _task_list.Count; ++i)
            {
                TaskInfo task = _task_list[i];
                _Task_UpdateState(task);
                if (task.state != TaskState.Finish || now - task.finish_time < 1f)
                {
                    break;
                }
            }
            if (!_enable_guide)
            {
                return;
            }
            TaskInfo guide = _Task_GetFirstShowGuideTask();
            if (guide == _task_cur_guide)
            {
                return;
            }
            _task_cur_guide = guide;
            Trace("UpdateTask,guide={0}", guide);
            if (guide == null)
            {
                _Task_HideGuide();
            }
            else
            {
                _Task_ShowGuide(guide);
            }
        }

        /// <summary>
        /// A task finishes when all its phases are finished or, if it has no phases, when its
        /// object is gone or dead; with neither, it never finishes here. Otherwise it switches
        /// between Unknown and Start depending on whether the main role has an enemy. Being in
        /// Start keeps the guide away from the task.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Task_UpdateState(TaskInfo task)
        {
            if (task.state == TaskState.Finish)
            {
                return;
            }
            bool is_dead = false;
            if (task.phase_ids != null)
            {
                is_dead = IsPhasesDead(task.phase_ids);
            }
            else if (task.obj_id != null)
            {
                is_dead = IsObjDead(task.obj_id);
            }
            if (is_dead)
            {
                task.state = TaskState.Finish;
                task.finish_time = Time.time;
                return;
            }
            if (task.state == TaskState.Unknown)
            {
                if (_Task_HasTaskEnemy(task))
                {
                    task.state = TaskState.Start;
                }
            }
            else if (task.state == TaskState.Start)
            {
                if (!_Task_HasTaskEnemy(task))
                {
                    task.state = TaskState.Unknown;
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool _Task_HasTaskEnemy(TaskInfo task)
        {
            ObjBehaviour main_role = global::PluginMM.mainRole.GetMainRole();
            return global::PluginMM.obj.HasEnemy(main_role);
        }

        /// <summary>
        /// Returns the first Unknown task whose predecessor is finished; the first task counts as
        /// having a finished predecessor. Example: [Finish, Start, Unknown] returns null, which
        /// hides the guide while the main role is fighting, because task 1 is in Start and blocks
        /// task 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TaskInfo _Task_GetFirstShowGuideTask()
        {
            bool prev_finished = true;
            for (int i = 0; i < _task_list.Count; ++i)
            {
                TaskInfo task = _task_list[i];
                if (prev_finished && task.state == TaskState.Unknown)
                {
                    return task;
                }
                prev_finished = task.state == TaskState.Finish;
            }
            return null;
        }

        /// <summary>
        /// Without a main role nothing is shown. UpdateTask has already recorded the task as
        /// current, though, so the show is not retried until the target changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Task_ShowGuide(TaskInfo task)
        {
            Trace("ShowGuide,{0}", task);
            ObjBehaviour main_role = global::PluginMM.mainRole.GetMainRole();
            if (main_role == null)
            {
                return;
            }
            global::PluginMM.path_guide.ShowGuide(main_role.transform, task.pos);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _Task_HideGuide()
        {
            Trace("HideGuide");
            global::PluginMM.path_guide.HideGuide(false);
        }

        /// <summary>
        /// Turning the guide off hides it at once. Turning it on shows nothing until UpdateTask
        /// picks a guide task that differs from _task_cur_guide.
        /// </summary>
        public bool EnableGuide
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _enable_guide; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_enable_guide == value)
                {
                    return;
                }
                _enable_guide = value;
                if (!value)
                {
                    _Task_HideGuide();
                }
            }
        }
    }
}
