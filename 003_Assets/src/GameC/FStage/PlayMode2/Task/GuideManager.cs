/*
 * Runs the game's guide (tutorial and task) sequences through a static manager: it builds each
 * guide's completed state from a saved int array, decides when a guide may start, and plays it as
 * a coroutine on a single shared `_task`. Guides start in three ways: UI code by task id, the
 * client by `GuideId`, or a periodic `UpdateGuide` poll that `DelayUpdateGuide` schedules under
 * the key "UpdateGuide1". Only one guide runs at a time, because every start first calls
 * `CancelGuide`, which stops `_task` and drops any pending poll. `Trace` writes every decision
 * into a bounded in-memory log, and optionally to the console as well.
 */
using System;
using System.Text;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace task_guide
{
    static partial class GuideManager
    {
        /// <summary>
        /// Bounded in-memory trace history; `GetLogs` exposes it and `ClearLogs` empties it.
        /// </summary>
        static MaxSizeList<String> _log_list;
        /// <summary>
        /// The single coroutine runner shared by all guides; whether it is running is what
        /// `IsPlaying` reports.
        /// </summary>
        static Task _task;
        /// <summary>
        /// Dynamic guide queued by `SetNextGuide`, together with `_next_time`, the earliest moment
        /// it is due.
        /// </summary>
        static GuideId _next_id;
        static float _next_time;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Trace(object fmt, params object[] args)
        {
            // Every entry carries `Time.time` with two decimals, e.g. "[12.35] try : ...".
            String s = String.Format("[{0:F2}] {1}", Time.time, String.Format((string)fmt, args));
            _log_list.Add(s);
            // Entries always go into the log list; they reach the console only when `trace_guide`
            // is on.
            if (!BaseApp.config.trace_guide) return;
            Log.LogInfo(s);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<string> GetLogs()
        {
            return _log_list.List;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearLogs()
        {
            _log_list.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Clear()
        {
            // Stops the running guide before the guide registry is wiped.
            CancelGuide();
            GuideBase.ClearAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Init(object arr)
        {
            Trace("Init for guide");
            // The order matters: the old state is cleared, guides are registered, and only then
            // can `LoadStatus` mark them complete.
            Clear();
            RegisterAllGuides();
            LoadStatus(arr);
        }

        // 注册全部引导. 引导表 (各 GuideBase 实例及其参数) 不在源码中, 没有可注册的引导
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void RegisterAllGuides()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void LoadStatus(object arr)
        {
            StringBuilder sb = new StringBuilder();
            // The status object must be an `int[]`; any other type throws here.
            sb.AppendFormat("load :({0}) ==>", StringUtils.FormatArray((int[])arr));
            foreach (GuideBase g in GuideBase.all_list) {
                int g_idx = (int)g.id - 1;
                // A guide id of 0 or below gives a negative index; the error is logged, but the
                // guide is still initialised.
                if (g_idx < 0) {
                    Log.LogError("idx <0", g_idx, g);
                }

                // `GuideId` n reads slot n-1, and any non-zero value means completed; e.g. with
                // {1,0}, id 1 is complete and id 2 is not.
                bool is_complete = ArrayUtils.SafeGet((int[])arr, g_idx) != 0;
                g.Init(is_complete);
                sb.AppendFormat("{0} ", g);
            }

            Trace(sb.ToString());
        }

        public static event Action OnLeaveGuideEvent;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void SetNextGuide(GuideId id)
        {
            Trace("set next guide: {0}", id);
            _next_id = id;
            // The queued dynamic guide is due 3 seconds after it was requested.
            _next_time = Time.time + 3f;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DelayUpdateGuide(int time_wait)
        {
            // All scheduled polls share one key, so `CancelGuide` can cancel them with
            // `DelayCallCancel`.
            Task.DelayCall("UpdateGuide1", time_wait, new Action(UpdateGuide));
        }

        /// <summary>
        /// 没事时尝试触发一下频道
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void UpdateGuide()
        {
            // 可以直接执行未完成的
            GuideBase g = GuideBase.current;
            // The current guide is re-validated first; if it still passes, it keeps running and no
            // new guide is searched for.
            if (g != null) {
                GuideBase.BeginCheck();
                if (g.Check()) {
                    Trace("check now: {0}", g);
                    return;
                }

                Trace("check fail: {0} => {1}", g.GetNameDesc(), g.last_check_error);
                // A guide that fails its check is stopped, so a new candidate can be tried below.
                CancelGuide();
            }

            // 如果没有可执行的就轮询执行触发
            GuideBase g2 = _FindValidGuide();
            Trace("try : {0}", g2);
            if (g2 == null) return;

            // The candidate is played without calling `Check` again.
            CheckAndPlay(g2, false);
        }

        /// <summary>
        /// 界面触发的
        /// 1) has_task 输出是否是有任务的，没任务界面就直接进入下个界面，有任务时就显示NPC表情图标
        /// 2) 任务执行成功返回true, 既界面不进入下个界面，留待任务完成后再进入。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckAndPlay(int task_id, out bool has_task)
        {
            GuideBase g = _FindGuide(task_id);
            has_task = (g != null);
            if (g == null) {
                return false;
            }
            // A completed guide returns false while `has_task` stays true.
            if (g.completed) {
                // 任务已完成，console那边以为没完成，又随机派了一个任务，这个任务又是已完成的
                Trace("task: {0} is completed: {1}", task_id, g);
                return false;
            }
            g.ResetByManual();
            // A guide that has played once runs again only if it is marked repeatable; such a
            // guide is then validated with `Check`.
            if (!g.has_play_once || g.can_repeat) {
                return CheckAndPlay(g, true);
            }
            Trace("task: {0} can not repeat: {1}", task_id, g);
            PluginMM.network.ShowNetDelay();
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckAndPlay(object prefix, int idx, int arg1, int arg2)
        {
            Trace("{0}_{1} {2},{3}", prefix, idx, arg1, arg2);
            // The enum name is the prefix and index joined, e.g. prefix P with idx 3 parses "P3";
            // an unknown name yields `None`.
            GuideId id = EnumUtils.Parse(string.Concat(prefix, idx), GuideId.None);
            if (id == GuideId.None) {
                Log.LogError("not fount guide = ", prefix, idx);
                return;
            }
            GuideBase g = _FindGuide(id);
            if (g == null || !g.is_dynamic) {
                Log.LogError("not dynamic guide = ", id);
                return;
            }
            g.dyn_arg1 = arg1;
            g.dyn_arg2 = arg2;
            // Nothing plays here: the arguments are stored on the guide, and the guide is only
            // queued.
            SetNextGuide(id);
        }

        /// <summary>
        /// 由客户端触发的任务，如：新人引导
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckAndPlay(GuideId id, bool check)
        {
            GuideBase g = _FindGuide(id);
            if (g == null) {
                Trace("OnTaskOpen, find task {0}", id);
                return false;
            }
            return CheckAndPlay(g, check);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugRun(int id)
        {
            foreach (var g in GuideBase.all_list) {
                if ((int)g.id != id) continue;
                // Zeroing these ids skips the scene preload and the `OnLeaveGuideEvent`
                // notification.
                g.rsync_task_id = 0;
                g.trigger_task_id = 0;
                g.complete_task_id = 0;
                CheckAndPlay(g, false);
                break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static bool CheckAndPlay(object g, bool check)
        {
            // Cancelling first keeps one guide at a time; it also resets the current guide's
            // `time_last_run` to 0, so that guide passes the frequency guard.
            CancelGuide();

            if (check) {
                GuideBase.BeginCheck();
                if (!((GuideBase)g).Check()) {
                    Trace("check false: {0} => {1}", ((GuideBase)g).GetNameDesc(), ((GuideBase)g).last_check_error);
                    return false;
                }
            }

            // 相同的任务如果时间间隔比较少，说明逻辑冲突了
            if (Time.time - ((GuideBase)g).time_last_run < 3f) {
                // With `time_last_run` at 10.0 and now at 11.5, the gap is 1.5 < 3, so the start
                // is refused and a poll is scheduled for 3000 instead.
                Trace("CheckAndPlay too frequent, delay");
                DelayUpdateGuide(3000);
                return false;
            }

            // The linked task scene is preloaded before the coroutine starts.
            if (((GuideBase)g).rsync_task_id != 0) {
                PluginMM.task.PreloadTaskScene(((GuideBase)g).rsync_task_id);
            }

            // The guide runs inside the shared `_task`, so `IsPlaying` becomes true.
            _task.Start(_RunGuideStart(g));
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static IEnumerator _RunGuideStart(object g)
        {
            PluginMM.network.ShowNetDelay();
            // Waits one frame after `ShowNetDelay` before the guide begins.
            yield return null;

            Trace("RunStep Start: {0} {1}", ((GuideBase)g).GetNameDesc(), ((GuideBase)g).guide_id);
            ((GuideBase)g).__begin();

            // 只有指定任务ID的执行完才需要通知
            if (((GuideBase)g).complete_task_id != 0) _RunGuideEnd();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void _RunGuideEnd()
        {
            Trace("RunStep End");
            // Subscribers are raised only for guides that have a `complete_task_id`.
            if (OnLeaveGuideEvent != null) {
                OnLeaveGuideEvent();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CancelGuide()
        {
            // `current` is read before `_task` is stopped.
            GuideBase g = GuideBase.current;
            _task.Stop();
            if (g != null) {
                g.time_last_run = 0f;
            }
            // Also drops any poll queued by `DelayUpdateGuide`.
            Task.DelayCallCancel("UpdateGuide1");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsComplete(GuideId id)
        {
            GuideBase g = _FindGuide(id);
            // The guide is asserted to exist before `completed` is read.
            Assert.AssertTrue(g != null, "FindGuide == null");
            return g.completed;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetComplete(GuideId id)
        {
            GuideBase g = _FindGuide(id);
            Assert.AssertTrue(g != null, null);
            // Only a `NopGuide` is marked complete here; any other type logs an error and returns.
            if (!(g is NopGuide)) {
                Log.LogError("attempt to setComplete for nop guide");
                return;
            }
            g.SetComplete_Manual();
        }

        public static bool IsPlaying
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // True while a guide coroutine is running on `_task`.
                return _task.IsRunning;
            }
        }
    }
}
