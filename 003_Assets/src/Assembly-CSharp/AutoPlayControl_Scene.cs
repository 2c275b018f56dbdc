/*
 * Runs the scene auto-leveling loop and plays scripted NPC dialogue for AutoPlayControl.
 * StartScenePlay checks the scene behavior and function 55, then starts _ScenePlay_Main on
 * _scene_play_task. Each pass of that coroutine talks, looks for a path, enters the scene and
 * fights; when no path is found it falls through to _ScenePlay_Leave, which clears _is_scene_play,
 * raises ScenePlayChangeEvent and stops the own character. The on/off state is saved to
 * MyPlayerPrefs under one key and read back by CheckRestoreScenePlay. _PlayTalk splits a
 * '|'-separated dialog into TalkInfo entries, picks a start index from saved progress, and steps
 * through NPC, player and command entries, waiting between lines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

partial class AutoPlayControl {
    /// <summary>
    /// Stays null until a handler is added, so _ScenePlay_Leave null-checks it before invoking.
    /// </summary>
    Action bgp; // the delegates of ScenePlayChangeEvent
    /// <summary>
    /// Updated only through the TalkLoversNpcStartEvent accessors below, using the same
    /// compare-exchange loop as bgp.
    /// </summary>
    Action<int> bgq; // and of TalkLoversNpcStartEvent
    // -----------------------------------------
    // 场景中自动刷级
    // -----------------------------------------
    public event Action ScenePlayChangeEvent {
        // Lock-free add. It snapshots bgp, builds a new combined delegate, and CompareExchange
        // stores it only if bgp still equals the snapshot. If another thread changed bgp in
        // between, the returned value differs from b0 and the loop retries on the fresh value, so
        // no concurrent subscription is lost.
        add {
           Action a0, b0, c0;
            a0 = bgp;
            do {
                b0 = a0;
                c0 = (Action)Delegate.Combine(b0, value);
                a0 = Interlocked.CompareExchange(ref bgp, c0, b0);
            } while (a0 != b0);
        }
        // Same retry loop as add, using Delegate.Remove. Removing a handler that was never added
        // leaves the list as it was, and removing the last handler sets bgp back to null.
        remove {
          Action a0, b0, c0;
            a0 = bgp;
            do {
                b0 = a0;
                c0 = (Action)Delegate.Remove(b0, value);
                a0 = Interlocked.CompareExchange(ref bgp, c0, b0);
            } while (a0 != b0);
        }
    }

    // 启动刷级前会先检查条件
    public void StartScenePlay(float delay = 0) {
        // When the current scene does not allow auto play, the call stops here. It stays silent
        // while the boss war is open and shows a localized tip otherwise.
        if (!PluginMM.scene.CurrentBehavior.IsCanAutoPlay()) {
            //活动中不能刷级
            if (PluginMM.server_info.model.IsBossWarOpen()) return;
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235034)), false, false);
            return;
        }
        else if (!PluginMM.func_open.IsFuncOpenAndTip(55)) {
            // 自动刷级
            return;
        }
        // Reached only when the scene allows auto play and IsFuncOpenAndTip(55) passes. DoOpertion
        // runs before the coroutine starts, and the delay is passed straight to _ScenePlay_Main.
        PluginMM.mainRole.DoOpertion();
        _scene_play_task.Start(_ScenePlay_Main(delay));
    }

    // 停止场景刷级
    public void StopScenePlay() {
        // Mirrors StartScenePlay by calling DoOpertion before the task is stopped.
        PluginMM.mainRole.DoOpertion();
        _scene_play_task.Stop();
    }

    // 刷级是否已经启动
    public bool IsScenePlay {
        // _ScenePlay_Leave is the place in this file that sets this flag to false.
        get { return _is_scene_play; }
    }

    // 切换刷级状态
    public void ToggleScenePlay(bool is_click) {
        // Saving happens only on a user click, and it runs after the start or stop. If
        // StartScenePlay returned early because a check failed, the value saved is whatever
        // IsScenePlay holds at that moment.
        if (!IsScenePlay) {
            StartScenePlay();
            if (is_click) SaveScenePlayStatus();
        }
        else {
            StopScenePlay();
            if (is_click) SaveScenePlayStatus();
        }
    }

    // 保存刷级状态
    void SaveScenePlayStatus() {
        // 新手剧情无法保存
        var behave = PluginMM.scene.CurrentBehavior;
        // When the scene behavior does not remember the status, nothing is written, so the
        // previously saved value stays in place.
        bool enabled = behave.RememberScenePlayStatus();
        if (!enabled) return;

        // Writes under the same key that CheckRestoreScenePlay reads, so the two must stay in
        // step.
        MyPlayerPrefs.SetBoolean(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235074), IsScenePlay);
    }

    // 检查是否恢复刷级
    void CheckRestoreScenePlay() {
        // Restore has three gates: the scene must remember the status, function 55 must be open,
        // and the saved flag must be true. Unlike StartScenePlay, it checks function 55 with
        // IsFuncOpen, which shows no tip.
        var behave = PluginMM.scene.CurrentBehavior;
        bool enabled = behave.RememberScenePlayStatus();
        if (!enabled) return;
        if (!PluginMM.func_open.IsFuncOpen(55)) return; // 要求打开自动刷级功能

        // Defaults to false when nothing has been saved yet, so a fresh install never auto-starts.
        bool use_dense_play = MyPlayerPrefs.GetBoolean(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235074), false);
        if (use_dense_play == false) return;
        // Starts with a 1 second delay, which _ScenePlay_Main waits out before its first talk
        // step.
        StartScenePlay(1f);
    }

    /// <summary>
    /// Called at the end of each pass of _ScenePlay_Main that did not continue into a fight.
    /// </summary>
    private void _ScenePlay_Leave() {
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235110));
        // The flag is cleared before the event fires, so handlers that read IsScenePlay already
        // see false.
        _is_scene_play = false;

        if (bgp != null) bgp();

        // GetSelf can yield nothing. The Unity object truth test skips Stop for a missing or
        // destroyed object.
        var npc = GetSelf();
        if (npc) npc.Stop();
    }

    /// <summary>
    /// This coroutine never returns by itself. It ends only when the task that runs it is stopped.
    /// A positive delay is waited once, before the loop starts.
    /// </summary>
    IEnumerator _ScenePlay_Main(float delay) {
        if (delay > 0) yield return new WaitForSeconds(delay);
        while (true) {
            // Every pass begins with the talk step, including passes restarted by continue.
            yield return _ScenePlay_Talk();
            entity.CharacterTask task;
            // The first path lookup passes a null scene. The out task is used further down to
            // choose between waiting and logging.
            var path = _ScenePlay_GetPath(null, out task);
            // Picks the target scene. If that id has an entry in SceneDatasbackup, the current
            // scene id is used in its place.
            int scene_id = PluginMM.environment.GetNextRunningSceneId();
            if (env.SceneDatasbackup.ContainsKey(scene_id)) {
                scene_id = PluginMM.scene.model.scene_id;
            }
            // A zero scene id also falls back to the current scene. For example,
            // GetNextRunningSceneId returning 0 while the player is in scene 1001 makes the enter
            // step target 1001.
            if (path.Length > 0) {
                if(scene_id == 0)
                {
                    scene_id = PluginMM.scene.model.scene_id;
                }
                // When IsRun is false, continue restarts the pass at the talk step rather than
                // leaving the loop.
                if (!IsRun()) continue;
                yield return _ScenePlay_Enter(scene_id, path, task);
                // The path is looked up a second time, now for the resolved scene, after entering
                // it.
                path = _ScenePlay_GetPath(scene_id, out task);
                if (path.Length > 0) {
                    if (!IsRun()) continue;
                    // After a fight, the pass restarts without calling _ScenePlay_Leave, so play
                    // stays on.
                    yield return _ScenePlay_Fight(path, task);
                    continue;
                }
            }

            // No path and no task. If the current task is a cross-scene kill task, it waits on
            // that task's refresh and passes whether play has already stopped. Otherwise it waits
            // a fixed 5 seconds.
            if (task == null) {
                // 如果在XX场景时，但任务数据中尚无XX场景的怪物，则等待上线
                var info = PluginMM.task.model.CurrTask as TaskCrossSceneKill;
				if (info != null)
				{
					if (!IsRun()) continue;
					yield return info.RefreshWhenNoEnemy(_is_scene_play == false);
				}
                else
                {
                    yield return new WaitForSeconds(5);
                }
            }
            else {
                // No path was found even though a task exists. A tip containing the scene id is
                // logged.
                BBBGlobal.LogTip(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165179) + scene_id + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165209)));
            }
            // Leave does not end the loop. The next pass starts again at the talk step even though
            // _is_scene_play is now false.
            _ScenePlay_Leave();
        }
    }

    // 战斗小怪
    private IEnumerator _ScenePlay_KillEnemy(ScenePlayInfo info) {
        // The outer loop runs while IsAllowKillEnemy reports that more kills are wanted. Each
        // round it moves to attack the nearest enemy on info.ground_id.
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165219));
        int count, is_boss_count;
        while (IsAllowKillEnemy(out count, out is_boss_count)) {
            if (!IsRun()) break;
            // If no enemy is found, the coroutine ends at once instead of waiting for one to
            // appear.
            var obj = FindNearestEnemy();
            if (obj) {
                Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165248), obj.Data.Nick);
                yield return BBBHelper.MoveForAttack(obj, info.ground_id);
            }
            else {
                Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165306));
                yield break;
            }

            // After each attack move, it polls up to 30 times at 0.2 s, so it waits up to 6 s per
            // target. It ends early once the kill condition is met; otherwise it goes back to pick
            // the nearest enemy again.
            for (int idx = 0; idx < 30; ++idx) {
                if (!IsAllowKillEnemy(out count, out is_boss_count)) {
                    Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(165321), count, is_boss_count);
                    yield break; // 达到打怪的条件了
                }
                yield return new WaitForSeconds(0.2f); // 场景刷级
            }
        }
    }

    /// <summary>
    /// Copies the current task's monster base ids into an array. When the task model returns null,
    /// this returns null too, not an empty array.
    /// </summary>
    static int[] GetTaskMonsterBaseIds() {
        var ids = PluginMM.task.model.GetCurTaskKillMonsterBaseIds();
        return ids != null ? ids.ToArray() : null;
    }

    /// <summary>
    /// Same lock-free compare-exchange add and remove as ScenePlayChangeEvent, applied to bgq.
    /// </summary>
    public event Action<int> TalkLoversNpcStartEvent {
        add {
            Action<int> a0, b0, c0;
            a0 = bgq;
            do {
                b0 = a0;
                c0 = (Action<int>)Delegate.Combine(b0, value);
                a0 = Interlocked.CompareExchange(ref bgq, c0, b0);
            } while (a0 != b0);
        }
        remove {
            Action<int> a0, b0, c0;
            a0 = bgq;
            do {
                b0 = a0;
                c0 = (Action<int>)Delegate.Remove(b0, value);
                a0 = Interlocked.CompareExchange(ref bgq, c0, b0);
            } while (a0 != b0);
        }
    }

    public bool IsTalking {
        // True while _talk_count is above zero.
        get { return _talk_count > 0; }
    }

     /// <summary>
     /// Runs the move through StartGamePlay, so it is handled the same way as the other game-play
     /// coroutines started here.
     /// </summary>
     public void MoveSceneToTalkNpc(int scene_id, int npc_base_id) {
        StartGamePlay(_MoveSceneToTalkNpc(scene_id, npc_base_id));
    }

     IEnumerator _MoveSceneToTalkNpc(int scene_id, int npc_base_id) {
        // Looks up the NPC's cell in the given scene through TalkLoversManager, then auto-moves to
        // it, across scenes if needed.
        yield return _SceneAutoMove(scene_id, TalkLoversManager.GetNpcCell(scene_id, npc_base_id));
    }

    /// <summary>
    /// Passes everything through to _TalkWithNpc under StartGamePlay. By default it uses an empty
    /// custom dialog and no callback.
    /// </summary>
    public void StartTalkWithNpc(int npc_sceneaoi_id, entity.CharacterTask ctask = null, string diy_dialog = "", Action<int> diy_callback = null) {
        StartGamePlay(_TalkWithNpc(npc_sceneaoi_id, ctask, diy_dialog, diy_callback));
    }

    public IEnumerator StartTalkWithFakeNpc(int npc_base_id, string dialong_content, List<entity.EquipItem> rewards = null) {
        // A temporary NPC is added only when all of these hold: no NPC with this base id exists,
        // rewards is non-empty, and IsMeShowId accepts the id. Otherwise the talk below uses
        // whatever exists.
        if (!PluginMM.obj.FindNpcByBaseID(npc_base_id) && rewards != null && rewards.Count > 0 && BBBGlobal.IsMeShowId(npc_base_id)) {
            var map = new Dictionary<string, object>();
            map["base_id"] = npc_base_id;
            map["name"] = "神秘人";
            // The spawn point is the role's current position plus a "_1" suffix. For example, x=12
            // and y=34 give "12_34_1".
            map["start_point"] = PluginMM.role.model.role.x + "_" + PluginMM.role.model.role.y + "_1";
            map["model_id"] = "";
            map["transform"] = "iconTrans,0.25,0.25,0.25";
            map["effect"] = "";
            map["multi_icon"] = "100000060";
            map["status"] = 0;

            PluginMM.obj.AddObject(map);
        }

        // The talk runs whether or not an object was added above. It passes no task and no
        // callback.
        yield return _TalkWithNpc(npc_base_id, null, dialong_content, null);
    }

    //执行NPC对话

    //执行对话部分
    public IEnumerator _PlayTalk(entity.NpcBase npc_base, string npc_dialog, TalkType def_type, entity.CharacterTask ctask, List<entity.EquipItem> reward_list, List<object> func_list, ObjData npc_data, bool is_has_func_btn = true) {
        // Records the task exactly as passed in, before the fallback lookup below can replace it.
        BBBTmpVar.Instance.LastTalkNpcBase = npc_base;
        BBBTmpVar.Instance.LastTalkNpcCTask = ctask;
        if (ctask == null) {
            // With no task given, GetNextTaskTalk picks one from func_list by its fixed status and
            // sort priority. It may also return null.
            ctask = GetNextTaskTalk(func_list) as entity.CharacterTask;
        }

        if (npc_base == null) {
            BBStatic.Log("--- BeginTalk ---", npc_dialog);
        }
        else {
            BBStatic.Log("--- BeginTalk ---", npc_base.nick, npc_dialog);
        }

        // Entries are parsed before the extra lines below are added, so those lines are not part
        // of the parsed dialog.
        var talks = _Talk_ParseTalkInfo(npc_dialog, def_type);

        //黄四娘NPC只说1遍
        int prog;
        // NPC 880 always starts from progress 0. Every other NPC resumes from the stored dialog
        // progress.
        if (npc_base != null && npc_base.id == 880) {
            prog = 0;
        }
        else {
            prog = BBBHelper.GetNpcDialogProg2();
        }

        var is_player_ok = false;
        // The start index is taken before any line is inserted at position 0. Each insertion
        // shifts the list, so talks[index] then points one entry earlier. For example, index 2
        // with one insertion plays the entry that was at 1.
        var index = _Talk_GetStartDialogIdx(talks, prog);

        if (HasHelpedOtherTask(ctask)) {
            var tmpTalk = new AutoPlayControl.TalkInfo();
            tmpTalk.content = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266636));
            talks.Insert(0, tmpTalk);
        }

        // npc_data is dereferenced here without a null check, so callers must always pass it.
        if (npc_data.base_id == (int)ENpcBase.BAIXIAOSHENG)
        {
            var tmpTalk = new AutoPlayControl.TalkInfo();
            tmpTalk.content = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266740));
            talks.Insert(0, tmpTalk);
        }
        if (npc_data.base_id == (int)ENpcBase.CHENGYUSHENG)
        {
            var tmpTalk = new AutoPlayControl.TalkInfo();
            var ui = PlayerCard.Instance;
            entity.CharacterTask c_task = BBStatic.GetTaskEntity(kDef.XuanJi.TaskBaseID);
            // For this NPC, one localized line is chosen when the XuanJi task counts as
            // long-running and the role is below level 50. Otherwise a different line is chosen.
            // Either way, it is inserted first.
            if (ui.isLongTime(c_task) && PluginMM.role.model.role.level < 50)
            {
                tmpTalk.content = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266740));
            }
            else
            {
                tmpTalk.content = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266776));
            }
           
            talks.Insert(0, tmpTalk);
        }
        while (true) {
            AutoPlayControl.TalkInfo talk;
            // Once index runs past the list, the last NPC line is replayed, or a localized
            // fallback line if the list has none.
            if (index < talks.Count) {
                talk = talks[index];
            }
            else {
                talk = _Talk_GetLastNpcDialog(talks);
            }

            // Reset on every pass, because only a Player entry sets it, and the wait and the
            // task-advance logic below depend on it.
            is_player_ok = false;

            switch (talk.type) {
                case TalkType.Npc:
                    if (npc_base != null) {
                        // The speaker name comes from the NPC's task. Without an NPC base, id 0
                        // and a fixed name string are used.
                        _PlayTalk(npc_base.id, talk.content, _Talk_GetCTask_Name(npc_base.id));
                    }
                    else {
                        _PlayTalk(0, talk.content, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266888));
                    }
                    break;
                case TalkType.Player:
                    // The player line's label depends on the next status of ctask.
                    var type = GetTaskByNextStatus(ctask);
                    _PlayTalk(0, talk.content, GetTalkName1By(type));
                    is_player_ok = true;
                    break;
                case TalkType.Command:
                    // Command entries are matched against a fixed set of command strings. Most
                    // branches show the reward and function panel with CloseDialog and store the
                    // current index as prog. Unmatched commands do nothing. Every branch reads
                    // npc_base.id, so command entries need a non-null npc_base.
                    var cmd = talk.content;
                    if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266948)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266968)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266988)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267012)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267037)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267057)) {
                        // If no NPC shop info is set, a fixed text is shown. Otherwise the panel
                        // text is empty.
                        if (BBPluginLogic.CurrentNpcShopInfo == null) {
                            _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267079), _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        }
                        else {
                            _PlayTalk(reward_list, is_has_func_btn, "", _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        }
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267131)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267158)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267189)) {
                        // Gated on function 8. When it is open, the panel's callback opens the
                        // gang shop page. When closed, index += 2 skips ahead. For example, index
                        // 5 becomes 7, and the final index++ makes it 8, so entries 6 and 7 are
                        // never shown.
                        if (PluginMM.func_open.IsFuncOpen(8)) {
                            _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), () => {
                                PluginMM.gang.EnterGangView("shoppage", 0);
                            });
                        }
                        else {
                            index += 2;
                        }
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267222)) {
                        // Shows a fixed text rather than the command string, but still closes the
                        // dialog.
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267114), _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267253)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267114), _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267287)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267328), _Talk_GetCTask_Name(npc_base.id),
                            OpenStoreHouse);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267343)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267328), _Talk_GetCTask_Name(npc_base.id),
                            OpenOtherStore);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267369)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267396)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267440), _Talk_GetCTask_Name(npc_base.id),
                            OpenRanksList);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267469)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267440), _Talk_GetCTask_Name(npc_base.id),
                            OpenRanksList);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267508)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267548), _Talk_GetCTask_Name(npc_base.id),
                            OpenRanksList);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267574)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267596)) {
                        _PlayTalk(0, talk.content, _Talk_GetCTask_Name(npc_base.id));
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267607)) {
                        // Appends one NPC line to the end of talks every time this command runs,
                        // and does not update prog. The callback removes the NPC object whose base
                        // id is stored on this entry.
                        var t1 = new AutoPlayControl.TalkInfo();
                        t1.type = AutoPlayControl.TalkType.Npc;
                        t1.content = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(266888);
                        talks.Add(t1);

                        if (!HasHelpedOtherTask(ctask)) {
                            _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), () => {
                                PluginMM.obj.RemoveObject(PluginMM.obj.FindNpcByBaseID(talk.npc_base_id));
                            });
                        }
                        else {
                            var text = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267618));
                            _PlayTalk(reward_list, is_has_func_btn, text, _Talk_GetCTask_Name(npc_base.id), () => {
                                PluginMM.obj.RemoveObject(PluginMM.obj.FindNpcByBaseID(talk.npc_base_id));
                            });
                        }
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267661)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267668)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267707)) {
                        // Opens the store directly. No panel is shown and prog stays unchanged.
                        DirectOpenBaoBaoBagStore();
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267724)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267749)) {
                        // Shop type 0 gets a fixed text. Any other type gets an empty panel text.
                        if (SiJiFileTypeControl.CurrentShopType == 0) {
                            _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267762), _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        }
                        else {
                            _PlayTalk(reward_list, is_has_func_btn, "", _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        }
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(265851)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267806)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267825)) {
                        // Opens the award-debris view for this NPC with its func_param. No dialog
                        // panel is shown.
                        PluginMM.task.OpenMainAwardDebrisByNpc(npc_base.id, npc_base.func_param);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267858)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267829), _Talk_GetCTask_Name(npc_base.id), OpenZhuQue);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267889)) {
                        // Falls back to the task entity with id 42020002 when no task is known.
                        // Only that task id triggers the reply and the function opening. Any other
                        // id skips two entries, like the function 8 case above.
                        if (ctask == null) {
                            ctask = BBStatic.GetTaskEntity(42020002);
                        }
                        var task_id = ctask.task_id;
                        if (task_id == 42020002) {
                            _PlayTalk(talk.content, _Talk_GetCTask_Name(npc_base.id));
                            PluginMM.hooks.gf.SendTrusteeshipReplyAutoCheck(task_id, 0);
                            PluginMM.func_open.OpenFunc(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267912));
                        }
                        else {
                            index += 2;
                        }
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267920)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267935)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267952)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267963)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267394)) {
                        DirectOpenWaterForceBattle();
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267974)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268002)) {
                        DirectOpenLaoHuSenLinAuction();
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268025)) {
                        // If the NPC object for npc_data is missing, only the panel is shown.
                        // Otherwise the own character first moves to the NPC, and the talk is
                        // played with one of two path strings chosen by whether prof equals 1.
                        ObjBehaviour npc = PluginMM.obj.FindNpcByBaseID(npc_data.base_id);
                        if (npc == null) {
                            _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        }
                        else {
                            string path;
                            GetSelf().StartMoveTo(npc, 0f);
                            if (PluginMM.role.model.role.prof == 1) {
                                path = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268052);
                            }
                            else {
                                path = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268065);
                            }
                            _PlayTalk(talk.content, _Talk_GetCTask_Name(npc_base.id), path);
                        }
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268076)) {
                        // Same as the generic branch, except the function button is always hidden,
                        // whatever is_has_func_btn says.
                        _PlayTalk(reward_list, false, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268101)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268158)) {
                        _PlayTalk(reward_list, is_has_func_btn, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(267829), _Talk_GetCTask_Name(npc_base.id), OpenDreamseller);
                        prog = index;
                    }
                    else if (cmd == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268195)) {
                        _PlayTalk(reward_list, is_has_func_btn, talk.content, _Talk_GetCTask_Name(npc_base.id), CloseDialog);
                        prog = index;
                    }
                    break;
            }

            // After a player line, the next task is picked again, so a later player line can be
            // labeled from a different task status. This happens only when a task is already set.
            if (is_player_ok && ctask != null) {
                ctask = GetNextTaskTalk(func_list) as entity.CharacterTask;
            }

            // Command entries skip the waits and TellNpcIveRead, so the loop moves straight on to
            // the next entry.
            if (talk.type != TalkType.Command) {
                // The last entry ends the talk. A player line ends immediately, while an NPC line
                // first waits its reading time. Once index has moved past the end, this check no
                // longer matches, and the loop keeps replaying the last NPC line until the talking
                // check below stops it.
                if (index == talks.Count - 1) {
                    if (is_player_ok == false)
                        yield return new WaitForSeconds(BBBHelper.GetNpcDialogLastingTime(talk.content));
                    break;
                }

                // When there are rewards, lines advance four times faster. For example, a line
                // timed at 4 s waits only 1 s.
                if (reward_list != null && reward_list.Count > 0) {
                    yield return new WaitForSeconds(BBBHelper.GetNpcDialogLastingTime(talk.content) / 4);
                }
                else {
                    yield return new WaitForSeconds(BBBHelper.GetNpcDialogLastingTime(talk.content));
                }
                // Reports the saved start progress and the index just shown. The next talk with
                // this NPC resumes from this progress.
                TellNpcIveRead(prog, index, npc_base);

                // For a real NPC, the loop stops as soon as the talk is no longer active. The
                // yield null that follows holds one frame before the next entry.
                if (npc_base != null && !_Get_IsTalking()) break;
                yield return null;
            }

            index++;
        }
    }

    /// <summary>
    /// Priority order: status 1 for sort 1, then sort 2; then status 12 for both sorts; then status
    /// 2 for both sorts. Returns null when nothing matches.
    /// </summary>
    object GetNextTaskTalk(List<object> list) {
        object next_task = null;

        // 等待加目标接取
        if (next_task == null) next_task = GetNextTaskTalk(list, 1, 1);
        if (next_task == null) next_task = GetNextTaskTalk(list, 2, 1);

        // 等待提交
        if (next_task == null) next_task = GetNextTaskTalk(list, 1, 12);
        if (next_task == null) next_task = GetNextTaskTalk(list, 2, 12);

        // 等待接取
        if (next_task == null) next_task = GetNextTaskTalk(list, 1, 2);
        if (next_task == null) next_task = GetNextTaskTalk(list, 2, 2);
        return next_task;
    }

    /// <summary>
    /// Returns the first CharacterTask in list order whose sort id and status both match. Entries
    /// that are not CharacterTask are skipped.
    /// </summary>
    object GetNextTaskTalk(List<object> list, int sort_id, int status) {
        foreach (object item in list) {
            var task = item as entity.CharacterTask;
            if (task != null && task.task_base.task_sort_id == sort_id && task.status == status) return task;
        }
        return null;
    }

    // 获取 NPC 剧情的起始对话 Index
    static int _Talk_GetStartDialogIdx(List<TalkInfo> list, int prog) {
        // Clamps progress to the last index. With an empty list this gives -1, which is logged as
        // an error and then returned unchanged, because the loop does not run.
        if (prog >= list.Count) prog = list.Count - 1;
        if (prog < 0) Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235146), prog, list.Count);
        // Walks back to the nearest non-command entry that directly follows a command, or to 0.
        // For example, with types [Npc, Cmd, Npc, Player] and prog 3, it steps to 2, sees a
        // command at 1, and returns 2.
        while (prog > 0) {
            if (list[prog].type != TalkType.Command) {
                if (list[prog - 1].type == TalkType.Command) break; // 前一条是命令
            }
            --prog;
        }
        return prog;
    }

    /// <summary>
    /// Scans from the end for the last NPC line. If none exists, it builds a new NPC entry with
    /// localized fallback text, so callers always get a non-null result.
    /// </summary>
    static TalkInfo _Talk_GetLastNpcDialog(List<TalkInfo> list) {
        TalkInfo talk = null;
        int idx = list.Count - 1;
        while (idx >= 0) {
            talk = list[idx];
            if (talk.type == TalkType.Npc) return talk;
            --idx;
        }
        talk = new TalkInfo();
        talk.type = TalkType.Npc;
        talk.content = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(235264));
        return talk;
    }

    /// <summary>
    /// Splits the dialog text on '|' and trims each part, dropping blank parts. For example, " a |
    /// |b" gives two entries, "a" and "b".
    /// </summary>
    static List<TalkInfo> _Talk_ParseTalkInfo(object dialog, TalkType def_type) {
        var result = new List<TalkInfo>();
        string[] talk_infos = ((string)dialog).Split('|');
        foreach (string item in talk_infos) {
            var talk = item.Trim();
            if (string.IsNullOrEmpty(talk)) continue; // 忽略输入为空
            var talk_info = new TalkInfo();
            _Talk_GetDialogType(talk, def_type, out talk_info.type, out talk_info.content);
            result.Add(talk_info);
        }
        return result;
    }

    /// <summary>
    /// Four known prefixes set the entry type, and two characters are then cut off the text. The
    /// fourth prefix takes def_type from the caller. Text with no known prefix is treated as an NPC
    /// line and kept whole.
    /// </summary>
    static void _Talk_GetDialogType(object dialog, TalkType def_type, out TalkType type, out string msg) {
        if (((string)dialog).StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268240))) {
            type = TalkType.Npc;
            msg = ((string)dialog).Substring(2);
        }
        else if (((string)dialog).StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268267))) {
            type = TalkType.Player;
            msg = ((string)dialog).Substring(2);
        }
        else if (((string)dialog).StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268294))) {
            type = TalkType.Command;
            msg = ((string)dialog).Substring(2);
        }
        else if (((string)dialog).StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(268318))) {
            type = def_type;
            msg = ((string)dialog).Substring(2);
        }
        else {
            type = TalkType.Npc;
            msg = (string)dialog;
        }
    }
}
