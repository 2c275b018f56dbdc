/*
 * Coroutine steps that an auto-play controller uses to advance its current task in `_cur_task`,
 * and each step reads that field. Steps that need to wait for other coroutines wrap them in
 * `Task.Call` and yield them. Check picks an action from the task's destination sort id. Submit
 * and SubmitCurrent move to the delivery scene and then talk to the delivery NPC. The force step
 * moves to the destination scene and starts scene play. The transfer-dot step walks the main role
 * to a transfer dot, preloads the destination scene and, once the role stops, may open the raid
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using entity;

internal partial class AutoPlayControl : Control
{
    IEnumerator DoMyTaskStep_Check()
    {
        entity.TaskBase task_base = this._cur_task.task_base;
        this.Trace("mytask_guide, 检查任务, id={0}, title={1}, dst_sort_id={2}", task_base.id, task_base.title, task_base.dst_sort_id);

        // The switch runs only when `PlayGuideByTask` returns false, or whenever `special_dst_id`
        // is 164.
        if (!PluginMM.task_guide.PlayGuideByTask(task_base.id) || task_base.special_dst_id == 164)
        {
            switch (task_base.dst_sort_id)
            {
                case 1:
                    {
                        yield return Task.Call(this._DoTask_Tollgate(task_base));
                        break;
                    }
                case 3:
                    {
                        yield return Task.Call(this._DoTask_NpcTalk());
                        break;
                    }
                case 4:
                    {
                        // This call is made directly rather than through `Task.Call`, so this
                        // coroutine does not yield for it.
                        this._DoTask_Special(task_base);
                        break;
                    }
                case 5:
                    {
                        yield return Task.Call(this._DoTask_KillMonster());
                        break;
                    }
                case 6:
                    {
                        yield return Task.Call(this._DoTask_Gather());
                        break;
                    }
                case 8:
                    {
                        // Case 8 does nothing when `dst_scene_id` is zero or negative.
                        if (task_base.dst_scene_id > 0)
                        {
                            yield return Task.Call(this._MoveToScene(task_base.dst_scene_id));

                            if (task_base.transfer_dot_aoi_id > 0)
                            {
                                // The map indexers throw if the aoi id or its `class_id` has no
                                // entry.
                                entity.SceneAoi kSceneAoi = DB.SceneAoiMap[task_base.transfer_dot_aoi_id];
                                TransferDotBase kTransferDotBase = DB.TransferDotBaseMap[kSceneAoi.class_id];

                                ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
                                ObjBehaviour transfer_dot_obj = PluginMM.obj.FindBySceneAoiId(task_base.transfer_dot_aoi_id);
                                if (transfer_dot_obj != null)
                                {
                                    // The stop distance is radius minus 0.2, so a radius of 1.5
                                    // stops the role at 1.3, inside the dot's radius.
                                    main_role.StartMoveTo(transfer_dot_obj, kTransferDotBase.radius - 0.2f, true);
                                }
                            }
                        }
                        break;
                    }
                // Sort ids not listed here match no case, and the step ends with no action.
                case 10:
                    {
                        PluginMM.wanfa.ShowSubline(task_base.dst_scene_id);
                        break;
                    }
            }
        }
    }

    IEnumerator DoMyTaskStep_Submit()
    {
        entity.TaskBase task_base = this._cur_task.task_base;
        this.Trace("mytask_guide, 提交任务, 寻路到副本{0}和NPC{1}进行对话", task_base.deliver_scene_id, task_base.deliver_npc_id);
        yield return Task.Call(this._MoveToScene(task_base.deliver_scene_id));
        yield return Task.Call(this._TalkWithNpc(task_base.deliver_npc_id, this._cur_task, "", null));
    }

    IEnumerator DoMyTaskStep_Wait()
    {
        this.Trace("mytask_guide, 等待下一帧.");
        // Yielding null resumes this coroutine on the next frame.
        yield return null;
    }

    IEnumerator MyTaskStep_ForceFid()
    {
        this.Trace("mytask_guide, 满足强制飞机的条件，强制飞机。");
        entity.TaskBase task_base = this._cur_task.task_base;
        yield return Task.Call(this._MoveToScene(task_base.dst_scene_id));
        this.StartScenePlay(0.0f);
    }

    IEnumerator DoMyTaskStep_SubmitCurrent()
    {
        this.Trace("mytask_guide, 提交当前任务, 寻路到交付场景和NPC进行对话");
        // Unlike Submit, this reads `_cur_task` again after the move, so the talk uses whatever
        // task is current at that point.
        yield return Task.Call(this._MoveToScene(this._cur_task.task_base.deliver_scene_id));
        yield return Task.Call(this._TalkWithNpc(this._cur_task.task_base.deliver_npc_id, this._cur_task, "", null));
    }

    IEnumerator MyTaskStep_NoTransferDot(entity.TaskBase task_base)
    {
        ObjBehaviour transfer_dot_obj = null;
        transfer_dot_obj = PluginMM.obj.FindByBaseID(1002101, 20);
        entity.TransferDotBase kTransferDotBase = null;
        if (transfer_dot_obj == null)
        {
            // When the first lookup finds no object, the role moves to the last scene and the same
            // lookup is repeated there.
            yield return Task.Call(this._MoveToLastScene());
            transfer_dot_obj = PluginMM.obj.FindByBaseID(1002101, 20);
        }

        kTransferDotBase = DB.TransferDotBaseMap[transfer_dot_obj.Data.base_id];
        // The flag stays false while the role walks and is set back to true after the loop.
        PluginMM.tollgate.model.is_touch_tdot_show = false;

        // 当找到了罗特盘之后，要求主角走到罗特盘去。
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        main_role.StartMoveTo(transfer_dot_obj, kTransferDotBase.radius - 0.2f, true);
        PluginMM.scene.PreLoadScene(task_base.dst_scene_id);

        // The loop polls once per frame while the role moves, and exits on the first frame the
        // role is not moving.
        while (true)
        {
            yield return null;
            if (main_role.IsMoving)
            {
                continue;
            }

            // The check uses the full radius rather than the reduced stop distance used for the
            // walk.
            if (main_role.IsNearBy(transfer_dot_obj, kTransferDotBase.radius) && PluginMM.func_open.IsFuncOpenAndTip(42))
            {
                PluginMM.tollgate.ShowTollgateRaidPanel(task_base.dst_scene_id);
            }
            yield return 200;
            break;
        }

        PluginMM.tollgate.model.is_touch_tdot_show = true;
    }
}
