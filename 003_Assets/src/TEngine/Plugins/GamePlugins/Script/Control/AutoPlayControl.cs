/*
 * Runs an automatic talk with a scene NPC as a coroutine. _Talk_DialogNpc finds the NPC, walks the
 * main role to it, faces it and opens the talk panel. It then repeatedly runs _Talk_ShowNpcTalk
 * for the current task and looks for a follow-up task on the same NPC. _Talk_ShowNpcTalk chooses
 * the dialog text, talk type and reward list from the task status and passes them to _Talk. Nested
 * coroutines are awaited through Task.Call, and a leave callback closes the panel if the coroutine
 * is left early.
 */
using System;
using System.Collections.Generic;

internal partial class AutoPlayControl : Control
{
    private IEnumerator<object> _Talk_DialogNpc(int npc_sceneaoi_id, entity.CharacterTask ctask, string diy_dialog, Action<int> diy_callback)
    {
        ObjBehaviour mainRole;
        ObjBehaviour npc;
        ObjData npc_data;
        entity.NpcBase npc_base;
        NpcTalkPanel panel = null;
        entity.CharacterTask last_task, tmp_task;
        entity.TaskBase task_base;
        int prev_task_status;
        long start_time;

        // Registered through Task.SetLeave once the panel exists. It unregisters itself first,
        // then clicks the first panel option only when the panel is not locked, so leaving early
        // does not leave the talk open.
        void OnLeave()
        {
            PluginMM.task.RmLeaveCB(OnLeave);
            this.Trace("LeaveCB, panel:{0}", new object[] { panel });
            if (panel != null && !panel.IsLock)
            {
                panel.Click(0);
            }
        }

        this.Trace("tmp.npc = null, trace tmp.trace_npc_sceneaoi_id = {0}, curr_curr_npc_task == null {1}", new object[] { npc_sceneaoi_id, (ctask != null) ? ctask.task_id : 0 });
        if (npc_sceneaoi_id == 0)
        {
            Log.LogError("tmp.trace_npc_sceneaoi_id = 0", new object[0]);
            Log.LogError("task_id = {0}, title = {1}, task_sort_id = {2}, status = {3}", new object[] { ctask.task_id, ctask.task_base.title, ctask.task_base.task_sort_id, ctask.status });
            yield break;
        }
        // With no task given, the NPC's first offered task is looked up; it may still be null, and
        // then only the plain NPC dialog is shown.
        if (ctask == null)
        {
            ctask = PluginMM.task.model.GetNextTaskByNpc(npc_sceneaoi_id, 0);
        }

        mainRole = PluginMM.mainRole.GetMainRole();
        npc = PluginMM.obj.FindBySceneAoiId(npc_sceneaoi_id);
        if (npc == null)
        {
            Log.LogError("tmp.npc = null, npc_sceneaoi_id = {0}", new object[] { npc_sceneaoi_id });
            yield break;
        }
        npc_data = npc.Data;
        npc_base = DB.NpcBaseMap[npc_data.base_id];
        if (npc_base.id == 10076 || npc_base.id == 10075)
        {
            bgq?.Invoke(npc_base.id);
        }

        // Movement is awaited before any talk setup, so stopping, facing and opening the panel
        // happen only after arrival.
        yield return Task.Call(this._MoveToSceneAoi(npc_sceneaoi_id));
        if (mainRole == null || npc == null)
            yield break;
        mainRole.Stop();
        mainRole.LookAt(npc.Data.pos, true);
        npc.StartTalkWithMe(mainRole);
        panel = PluginMM.task.GetNpcTalkPanel();
        Task.SetLeave(OnLeave);
        // One frame is yielded after the panel is fetched and the leave callback is set, before
        // the pending-request check and the first dialog.
        yield return null;

        if (ctask != null)
        {
            start_time = TimeUtils.GetServerTimeMs();
            // If an earlier accept or deliver request's expiry is still ahead of server time, the
            // talk stops and a network delay notice is shown instead.
            if (PluginMM.task.model.wait_accept_rsp_expire > start_time || PluginMM.task.model.wait_deliver_rsp_expire > start_time)
            {
                PluginMM.network.ShowNetDelay();
                yield break;
            }
        }

        last_task = ctask;
        while (true)
        {
            // The status is saved before the dialog runs, because the dialog can change
            // last_task.status and the branch below compares the old and new values.
            prev_task_status = last_task != null ? last_task.status : -1;
            yield return Task.Call(_Talk_ShowNpcTalk(npc_data, last_task, diy_dialog));
            if (last_task == null)
                yield break;

            tmp_task = null;
            task_base = last_task.task_base;
            // When dst_sort_id is 3, the task started at status 12, and the accept and deliver NPC
            // are the same, the same task is polled in four waits of 100 for status 1, so this NPC
            // continues with it. Otherwise, after one wait of 400, the next task after last_task's
            // id is requested.
            if (task_base.dst_sort_id == 3 && prev_task_status == 12 && task_base.accept_npc_id == task_base.deliver_npc_id)
            {
                for (int wait_count = 0; wait_count <= 3; wait_count++)
                {
                    yield return 100;
                    if (last_task.status != prev_task_status && last_task.status == 1)
                    {
                        tmp_task = last_task;
                        break;
                    }
                }
            }
            else
            {
                yield return 400;
                tmp_task = PluginMM.task.model.GetNextTaskByNpc(npc_data.sceneaoi_id, (last_task != null) ? last_task.task_id : 0);
            }

            // The loop ends when no follow-up task is found, so one NPC can chain several dialogs
            // in a row.
            if (tmp_task == null)
            {
                break;
            }
            last_task = tmp_task;
        }
    }

    private IEnumerator<object> _Talk_ShowNpcTalk(ObjData npc_data, entity.CharacterTask ctask, string diy_dialog)
    {
        entity.NpcBase nb = DB.NpcBaseMap[npc_data.base_id];
        TalkType talk_type = TalkType.ASide;
        string talk;
        List<entity.EquipItem> reward_list;

        talk = null;
        reward_list = null;
        if (ctask == null)
        {
            // A non-empty diy_dialog replaces the NPC's default dialog.
            talk = string.IsNullOrEmpty(diy_dialog) ? GetNpcDialog(nb) : diy_dialog;
        }
        else
        {
            entity.TaskBase task_base = ctask.task_base;

            // Status 12 shows the accept dialog with rewards. Status 1 shows the destination intro
            // as an Npc talk without rewards, or the deliver dialog when dst_sort_id is 3. Status
            // 2 shows the deliver dialog with rewards. Any other status is logged and nothing is
            // shown.
            if (ctask.status == 12)
            {
                talk = task_base.accept_npc_dialog;
                reward_list = EquipUtils.EquipsHtArr2EquipItems(task_base.rewards, null);
            }
            else if (ctask.status == 1)
            {
                talk = TaskUtils.FormatTaskDstIntro(task_base, ctask);
                reward_list = null;
                talk_type = TalkType.Npc;
                if (ctask.task_base.dst_sort_id == 3)
                {
                    talk = task_base.deliver_npc_dialog;
                }
            }
            else if (ctask.status == 2)
            {
                talk = task_base.deliver_npc_dialog;
                reward_list = EquipUtils.EquipsHtArr2EquipItems(task_base.rewards, null);
            }
            else
            {
                Log.LogError("未知任务状态" + ctask.status, new object[0]);
                yield break;
            }
        }
        // _talk_next_func is cleared before each talk; the last argument is true only when no
        // custom dialog was given.
        _talk_next_func = null;
        yield return Task.Call(_Talk(nb, talk, talk_type, ctask, reward_list, null, npc_data, string.IsNullOrEmpty(diy_dialog)));
    }
}
