/*
 * Implements one node of a guide tree, where a null parent marks the top-level guide and child
 * nodes forward mask and remote-completion calls up to it. Check decides whether a guide may
 * start. It looks at completion and replay state, the status of linked tasks, an exact match on
 * the root's mask flags, and finally the subclass's OnCheck. Run resets per-run state, claims the
 * static current slot for a top-level guide, registers _LeaveRun with Task.SetLeave and then runs
 * the subclass's OnRun. Completion is recorded through the SetComplete_* methods, and a top-level
 * guide that finished cleanly reports itself to the server from _LeaveRun.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


using entity;



namespace task_guide
{
    abstract class GuideBase
    {
        public GuideId id;
        public GuideBase parent;
        public int child_index;

        /// <summary>
        /// Each of these task ids is skipped by Check when zero. Trigger and rsync tasks must have
        /// Owner status, while complete_task_id must already have Complete status.
        /// </summary>
        public int trigger_task_id;
        public int rsync_task_id;
        public int complete_task_id;
        public bool continue_when_no_task;

        public bool can_repeat;
        public bool can_repeat_by_manual;

        /// <summary>
        /// Check passes only when this value equals the root's flags exactly; any shared bit is not
        /// enough, unlike IsMaskMatch.
        /// </summary>
        public uint check_mask;

        public bool dont_complete;
        public bool is_dynamic;

        public int dyn_arg1;
        public int dyn_arg2;

        public float time_last_run { get; set; }
        public bool completed { get; private set; }
        public bool has_error { get; private set; }
        public bool is_runing { get; private set; }

        public bool self_complete { get; private set; }
        public bool remote_complete { get; private set; }
        public bool has_play_once { get; private set; }

        public static List<GuideBase> all_list = new List<GuideBase>();

        /// <summary>
        /// Only the root's copy is read or written, because child nodes always forward to their
        /// parent; Run sets it back to 0.
        /// </summary>
        private uint _flags;

        /// <summary>
        /// Shared by every guide and filled in by BeginCheck, so BeginCheck has to run before
        /// subclasses read these in OnCheck or OnRun.
        /// </summary>
        protected static Character main_role;
        protected static ObjBehaviour main_obj;
        protected static SceneBase scene_base;
        protected static SceneModel scene_model;
        protected static MainUIControl mainui;





        public void Init(bool complete)
        {
            completed = complete;
        }

        protected abstract bool OnCheck();
        protected abstract IEnumerator OnRun();

        public override string ToString()
        {
            return string.Format("{0}({1}({2}), {3})", this.GetType().Name, id, (int)id, completed);
        }


        // 手动重置,通常用在主线（只剩主线的可以重置时）
        public void ResetByManual()
        {
            // Only has_play_once is cleared here, so a guide whose completed is true is still
            // rejected by Check.
            if (can_repeat_by_manual) {
                has_play_once = false;
            } else {
                return;
            }
        }


        public void SetMask(uint mask, bool bSet)
        {
            // Mask writes always land on the root, so a child calling SetMask(0x4, true) sets bit
            // 0x4 on its top-level guide.
            if (parent == null) {
                Trace("GuideBase::SetMask Error:{0}->{1}", mask, bSet);
                if (bSet) {
                    _flags |= mask;
                } else {
                    _flags &= ~mask;
                }
            } else {
                parent.SetMask(mask, bSet);
            }
        }

        uint GetMask()
        {
            if (parent != null)
                return parent.GetMask();
            return _flags;
        }

        public bool IsMaskMatch(uint mask)
        {
            uint parent_flags = GetMask();

            bool b;
            // A zero mask matches anything; otherwise one shared bit suffices, e.g. flags 0x6 with
            // mask 0x2 gives true, with mask 0x8 false.
            if (mask == 0u) {
                b = true;
            } else {
                b = (parent_flags & mask) != 0u;
            }
            return b;
        }



        public static GuideBase current { get; private set; }


        // 检查任务是否能执行
        public bool Check()
        {
            bool bcheck;
            // Only a top-level node resets its error text here; a child keeps appending to its own
            // last_check_error across calls.
            if (parent == null) {
                last_check_error = null;
            }

            // 通常是主线才会手动设置completed，如果设置了则不会判断任务
            if (completed) {
                SetCheckError("completed==true");
                return false;
            }

            // Replay is blocked only for guides tied to a trigger or rsync task; a taskless guide
            // can pass this step again after playing once.
            if (has_play_once && !can_repeat) {
                if (rsync_task_id != 0 || trigger_task_id != 0) {
                    SetCheckError("has_play_once and can not repeat");
                    return false;
                }
            }

            if (rsync_task_id != 0) {
                bcheck = CheckTask(rsync_task_id);
                if (!bcheck) {
                    SetCheckError("rsync_task_id({0}) is not ok", rsync_task_id);
                    return false;
                }
            }

            if (trigger_task_id != 0) {
                bcheck = CheckTask(trigger_task_id);
                if (!bcheck) {
                    SetCheckError("trigger_task_id({0}) is not TaskStatus.Owner", trigger_task_id);
                    return false;
                }
            }

            if (complete_task_id != 0) {
                var task = PluginMM.task.model.GetOwnTask(complete_task_id);
                bcheck = (task != null && task.status == (int)TaskStatus.Complete);
                if (!bcheck) {
                    SetCheckError("complete_task_id({0}) status is complete", complete_task_id);
                    return false;
                }
            }

            //------------------
            // 代码检查+配置检查
            if (check_mask != 0u) {
                uint mask = GetMask();
                // Equality, not overlap: check_mask 0x3 against flags 0x1 fails even though bit
                // 0x1 is shared.
                bcheck = check_mask == mask;
                if (!bcheck) {
                    SetCheckError("not mask match, my-mask={0},self-mask={1}", check_mask, mask);
                    return false;
                }
            }

            bcheck = OnCheck();
            if (!bcheck) {
                SetCheckError("OnCheck failed");
                return false;
            }

            return true;
        }


        /// <summary>
        /// Owner status passes. Complete status passes only while this guide is running and
        /// continue_when_no_task is set. A missing task or any other status fails.
        /// </summary>
        private bool CheckTask(int task_id)
        {
            Assert.AssertTrue(parent == null, "没有任务的需求只能在顶层");

            var task = PluginMM.task.model.GetOwnTask(task_id);
            if (task == null) {
                SetCheckError("task==null");
                return false;
            }

            if (task.status == (int)TaskStatus.Owner) {
                return true;
            }

            if (task.status != (int)TaskStatus.Complete || !is_runing) {
                SetCheckError("Task.status!=TaskStatus.Owner,status={0}", task.status);
                return false;
            }

            if (continue_when_no_task) {
                return true;
            }

            SetCheckError("task is complete while running");
            return false;
        }


        // 引导编号 (日志用)
        public int guide_id { get { return (int)id; } }

        // 在当前任务下开始执行引导 (GuideManager 启动引导时调用)
        public void __begin()
        {
            Task.RunSubTask(Run());
        }

        //----------------------------
        // 检查，并且运行
        public IEnumerator Run()
        {
            Trace("Run");
            // Every per-run flag is reset before OnRun so state from an earlier run, including
            // mask bits, cannot leak into this one.
            time_last_run = Time.time;
            completed = false;
            has_error = false;
            is_runing = true;
            self_complete = false;
            remote_complete = false;
            _flags = 0u;

            if (parent == null) {
                // The assert catches a second top-level guide starting while another still holds
                // current.
                Assert.AssertTrue(current == null, "引导被意外退出!");
                current = this;
            }

            Task.SetLeave(new Action(_LeaveRun));
            yield return Task.Call(OnRun());
        }

        private void _LeaveRun()
        {
            Trace("Leave-Run: {0}, {1}, {2}", self_complete, has_error, remote_complete);

            // has_play_once is set only on a clean self-completion, so a failed run leaves the
            // guide eligible for Check again.
            if (!has_error && self_complete)
                has_play_once = true;

            time_last_run = Time.time;
            is_runing = false;

            // A child just clears is_runing and returns; only the root releases current and may
            // report completion.
            if (parent == null) {
                Assert.AssertTrue(current == this, "current != this");
                // 清除退出操作，不影响其他引导
                current = null;
            } else {
                return;
            }

            // 只有顶级节点可以发退出消息
            if (self_complete && !has_error && !dont_complete && !remote_complete && !is_dynamic) {
                SetComplete_Remote();
            }
        }

        protected void SetComplete_Self()
        {
            if (self_complete) {
                return;
            }
            Trace("!! SetCompleteSelf:已经设置过退出");
            self_complete = true;
        }


        protected void SetComplete_Remote()
        {
            // Always forwarded to the root, so the remote_complete guard below stops a second
            // report from any node in the tree.
            if (parent != null) {
                parent.SetComplete_Remote();
                return;
            }

            if (remote_complete) {
                return;
            }
            remote_complete = true;

            Assert.AssertTrue(!dont_complete, "引导:" + id);
            // A taskless guide is marked completed and its id synced. A guide with an rsync task
            // asks for that task to be finished instead. A guide with only a trigger task sends
            // nothing.
            if (trigger_task_id == 0 && rsync_task_id == 0) {
                Trace("SetComplete_Remote: SendRsyncGuide");
                completed = true;
                PluginMM.task_guide.model.SendRsyncGuide((int)id);
            } else if (rsync_task_id != 0) {
                // 触发任务是持续进行的，不会自动完成，要完成必须手动发送任务完成
                Trace("SetComplete_Remote: SendFinishTask({0})", rsync_task_id);
                PluginMM.task.model.SendFinishTask(rsync_task_id);
            }
        }


        protected void SetComplete_Error(bool can_retry)
        {
            Trace("!!! 引导出错");
            // Without retry the guide is marked completed, so Check rejects it later. The error
            // also propagates upward, so the root's _LeaveRun sees has_error and skips remote
            // completion.
            if (!can_retry) {
                completed = true;
            }
            has_error = true;
            self_complete = true;
            if (parent != null) {
                parent.SetComplete_Error(can_retry);
            }
        }

        // 手动发送已完成消息
        public void SetComplete_Manual()
        {
            Trace("设置引导完成(是否通知服务器,手动)");
            // Unlike SetComplete_Remote, this neither forwards to the parent nor checks
            // remote_complete; it sends this node's own id.
            completed = true;
            PluginMM.task_guide.model.SendRsyncGuide((int)id);
        }



        //-----------------------------------
        // 一些帮助函数

        public string last_check_error { get; private set; }
        protected void SetCheckError(string fmt, params object[] args)
        {
            string s = GetNameDesc() + string.Format(fmt, args);
            // Several failures are joined with CRLF, but Check returns on its first failure, so
            // usually only one line is added per call.
            if (last_check_error == null) {
                last_check_error = s;
            } else {
                last_check_error += "\r\n" + s;
            }
        }



        protected IEnumerator OnError(string msg, bool can_retry=false)
        {
            Trace("OnError:{0}, {1}", msg, can_retry);
            SetComplete_Error(can_retry);

            // The node description is prepended only for non-retryable errors.
            if (!can_retry)
                msg = string.Format("{0}:{1}", GetNameDesc(), msg);
            yield return Task.Call(GuideHelper.ShowCenterTip(msg));
        }


        // 给GuideManager发送消息
        protected void Trace(string fmt, params object[] args)
        {
            string s = GetNameDesc() + string.Format(fmt, args);
            GuideManager.Trace(s);
        }

        // 生成一个关于类型的描述
        public string GetNameDesc()
        {
            string s_rel;
            if (parent == null) {
                s_rel = "";
            } else {
                // For a child with child_index 2 the result looks like "(TypeName(id)##2#)"; a
                // top-level node has no suffix.
                s_rel = "##" + child_index + "#"; // 子需求的描述
            }
            return string.Format("({0}({1}){2})", this.GetType().Name, id, s_rel);
        }


        // 清除引导数据
        public static void ClearAll()
        {
            // A guide still holding current is logged as an error but discarded anyway, along with
            // every registered guide.
            if (current != null) {
                Log.LogError("引导被意外退出!");
            }

            current = null;
            all_list.Clear();
        }


        // 开始加载检查需要的信息
        public static void BeginCheck()
        {
            main_role = PluginMM.role.model.role;

            main_obj = PluginMM.mainRole.GetMainRole();
            scene_base = PluginMM.scene.model.scene_base;
            scene_model = PluginMM.scene.model;
            mainui = PluginMM.mainui;
        }

    }
}
