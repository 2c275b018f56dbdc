/*
 * Runs automatic play as coroutines: it finds an enemy or task target, moves to an NPC's scene and
 * hands tasks in through NPC dialogue. Each routine is an IEnumerator that yields sub-coroutines
 * through Task.Call, so the caller waits until the nested scene move, walk or talk has finished.
 * _FindNpc leads into _TalkWithNpc, which takes one of three paths: a city main-line hand-in, a
 * delivery NPC for a given task, or plain dialogue. The target search stores its result in
 * _find_enemy_ok and _find_enemy_pos for the rest of the partial class.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EquipItem = entity.EquipItem;
using NpcBase = entity.NpcBase;
using CharacterTask = entity.CharacterTask;
using TaskBase = entity.TaskBase;

internal partial class AutoPlayControl : Control
{

    /// <summary>
    /// When AI is not local, asks the server for a target and polls until find_target_result leaves
    /// 0 or about three seconds pass. If no target is found, it falls back to the current task
    /// guide's position. A result of 1 means success; any other non-zero value leaves
    /// _find_enemy_ok false.
    /// </summary>
    private IEnumerator _StartAutoPlay(ScenePlayInfo info)
    {
        Trace("<color=cyan>enemy_aoi_type:{0}</color>", info.enemy_aoi_type);
        SceneModel scene_model = PluginMM.scene.model;
        int[] ary;
        // Reset so that a result from an earlier run is not reused when both lookups fail.
        _find_enemy_ok = false;
        if (!scene_model.is_local_ai) {
            ary = AutoPlayControl.GetTaskMonsterBaseIds();
            scene_model.SendFindTarget(info.enemy_aoi_type, ary);
            // Deadline example: if Time.time is 10.0, polling gives up at or after 13.0 even if
            // the server never answers.
            float find_enemy_time = Time.time + 3;
            while (scene_model.find_target_result == 0) {
                if (Time.time >= find_enemy_time) {
                    Log.LogError("只有AI模式才能进行自动任务功能。", new object[0]);
                    break;
                }
                yield return 100;
            }
            if (scene_model.find_target_result == 1) {
                _find_enemy_ok = true;
                _find_enemy_pos = scene_model.find_target_pos;
                Trace("<color=cyan>寻路到目标位置了:{0}</color>", _find_enemy_pos);
            }
        }
        if (!_find_enemy_ok) {
            scenario.TaskInfo task = PluginMM.scenario.CurrentTaskGuide;
            if (task != null) {
                _find_enemy_ok = true;
                // Only the X and Z parts of the guide position are kept.
                _find_enemy_pos = VectorUtils.XZ(task.pos.position);
                Trace("<color=cyan>任务目标没找到要寻路到:{0}</color>", _find_enemy_pos);
            }
        }
        Trace("<color=cyan>没有找到自动任务思路对应的当前静守任务</color>");
    }

    /// <summary>
    /// 寻找npc并找其交任务
    /// </summary>
    private IEnumerator _FindNpc(int scene_id, int npc_base_id)
    {
        // Changes scene first if needed, then looks up the NPC by base id among the loaded
        // objects. No task and an empty dialog are passed on, so _TalkWithNpc can only take the
        // city-task path or plain dialogue.
        if (PluginMM.scene.model.scene_id != scene_id) {
            // 本地没有此场景，则必须先要进入对应场景
            yield return Task.Call(_MoveToScene(scene_id));
        }
        // 本地存在则直接找NPC交任务
        ObjBehaviour npc_behaviour = PluginMM.obj.FindByBaseID(npc_base_id, entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC);
        if (npc_behaviour != null) {
            yield return Task.Call(_TalkWithNpc(npc_behaviour.Data.sceneaoi_id, null, "", null));
        } else {
            Log.LogError("#AP#寻找NPC中止，我还有bug呀！我立即断开重改，策划让我要把在Unity工程里调的数据直接上传到办公网服務器去啊！", scene_id, npc_base_id);
        }
    }

    /// <summary>
    /// 与NPC对话并展示奖励
    /// </summary>
    private IEnumerator _PlayNpcTalk(int npc_base_id, string dialong_content, List<EquipItem> rewards)
    {
        // Registers OnNpcTalkLeave as the leave handler before the talk coroutine starts.
        Task.SetLeave(OnNpcTalkLeave);
        NpcBase npc_base = DB.NpcBaseMap[npc_base_id];
        yield return Task.Call(_PlayTalk(npc_base, dialong_content, TalkType.ASide, null, rewards, null, null, true));
    }

    /// <summary>
    /// NPC交任务
    /// </summary>
    private IEnumerator _TalkWithNpc(int npc_sceneaoi_id, CharacterTask ctask, string diy_dialog, Action<int> diy_callback)
    {
        //* 达成时直接找NPC交任务
        ObjBehaviour npc;
        ObjData npc_data;
        NpcBase npcBase;
        NpcTalkPanel panel = null;
        CharacterTask leader_ctask = null;
        int reward_quantity_1 = 0;
        CharacterTask vice_ctask = null;
        TaskBase c_task = null;
        int reward_quantity_2 = 0;

        // The scene AOI id is resolved to an object, and its Data decides which of the three paths
        // runs.
        npc_data = PluginMM.obj.FindBySceneAoiId(npc_sceneaoi_id).Data;
        // -- 城市主路线任务
        if ((CharacterManager.Instance.CityTask.task_id != 0) && (npc_data.task_id == CharacterManager.Instance.CityTask.task_id) && (npc_data.task_state == ObjDataServerTaskState.Complete)) {
            npc = PluginMM.obj.GetObject(npc_data.aoi_id, false);

            // -- 一般委托
            leader_ctask = CharacterManager.Instance.PrimaryTask;
            if (leader_ctask != null) {
                if (leader_ctask.status == CharacterTask.STATUS_DONE) {
                    // Remaining count example: need_cnt 5 and fin_cnt 3 give 2.
                    reward_quantity_1 = leader_ctask.need_cnt - leader_ctask.fin_cnt;
                }
            }
            // -- 巡回委托
            if (CharacterManager.Instance.CyclicTask != null) {
                vice_ctask = CharacterManager.Instance.CyclicTask;
            } else {
                if (CharacterManager.Instance.BranchTasks.Count > 0)
                    vice_ctask = CharacterManager.Instance.BranchTasks[0];
            }
            if (vice_ctask != null) {
                TaskBase ols;
                if (vice_ctask.status == CharacterTask.STATUS_DONE) {
                    reward_quantity_2 = vice_ctask.need_cnt - vice_ctask.fin_cnt;
                }
                if ((c_task = DB.TaskBaseMap[vice_ctask.task_id]) != null) {
                    // When the secondary task has a destination object, the character walks there
                    // before the city hand-in goes on.
                    if (c_task.dst_obj_id != 0) {
                        ols = DB.TaskBaseMap[vice_ctask.task_id];
                        yield return Task.Call(WalkingToNpc(ols.dst_obj_id,  null));
                    }
                }
            }
            Trace("#AP#寻找任务NPC交任务：主线交任务循环");
            //恢复至寻找任务主循环
            while (!CharacterManager.Instance.IsCityTask(npc.Data))
            {
                npc = PluginMM.obj.GetObject(npc.Data.aoi_id, false);
                if (npc == null) {
                    Trace("#AP#寻找任务NPC交任务：npc任务错误");
                    break;
                }
                yield return 0;
            }
            {
                Action talk_callback = null;

                EquipItem[] rewards;
                // Builds a one-item reward from the city task's item id and quantity; a quantity
                // of 0 or less shows no reward.
                if (CharacterManager.Instance.CityTask.quantity > 0)
                {
                    EquipItem[] items = new EquipItem[1];
                    EquipItem item = new EquipItem();
                    item.equip_id = CharacterManager.Instance.CityTask.itemid;
                    item.stack_num = CharacterManager.Instance.CityTask.quantity;
                    items[0] = item;
                    rewards = items;
                } else {
                    rewards = null;
                }
                // Dialogue plays only when WaitOtherEvent returns false.
                if (!WaitOtherEvent()) {
                    npcBase = DB.NpcBaseMap[CharacterManager.Instance.CityTask.npc_base_id];

                    // The callback hides the panel, fetches the NPC again if the reference is
                    // null, stops its talk and then passes the scene AOI id to diy_callback.
                    talk_callback = () =>
                    {
                        if (panel != null)
                            panel.PlayHide();
                        Trace("#AP#寻找任务NPC交任务：对话回调");
                        if (npc == null)
                            npc = PluginMM.obj.GetObject(npc_data.aoi_id, false);
                        if (npc != null)
                            npc.StopTalk();
                        if (diy_callback != null)
                            diy_callback(npc_sceneaoi_id);
                    };

                    yield return Task.Call(_PlayTalk(npcBase, CharacterManager.Instance.CityTask.dialog, TalkType.ASide, null, rewards, talk_callback, null, true));
                }
            }
        }
        //* 普通npc交任务
        else if (ctask != null && DB.NpcBaseMap.ContainsKey(ctask.task_base.deliver_npc_id) != false) {
            if (!WaitOtherEvent()) {
                npcBase = DB.NpcBaseMap[ctask.task_base.deliver_npc_id];
                yield return Task.Call(_PlayTalk(npcBase, diy_dialog, TalkType.ASide, null, null, diy_callback, null, true));
            }
        }
        //* 普通npc对话
        else {
            // Every other case goes to plain NPC dialogue with the same arguments.
            yield return Task.Call(_Talk_DialogNpc(npc_sceneaoi_id, ctask, diy_dialog, diy_callback));
        }
        // Called once more after whichever path has run.
        WaitOtherEvent();
    }

}
