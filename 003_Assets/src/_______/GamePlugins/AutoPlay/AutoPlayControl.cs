/*
 * Drives the main role automatically, either through the steps of a character task or by walking
 * to a scene or along a stored chain of scenes. Public entry points wrap a coroutine and hand it
 * to _game_play_task, but only while no scene move or command is marked active. _DoTaskMain reads
 * the task's limit state and routes to a per-state routine, which then routes on task kind; every
 * branch reads the task id from the shared _cur_task, so it must be set first. Scene moves are
 * chains of walks to scene AOI positions, each checked against the current scene id. Scene enter
 * and leave events restore or stop the running routines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

partial class AutoPlayControl : Control {
    /// <summary>
    /// Built in OnAppInit, so any member that uses these runners must not be called before app
    /// init.
    /// </summary>
    private Task _game_play_task;
    private Task _scene_play_task;
    /// <summary>
    /// Set at the start of _DoTaskMain and cleared by LeaveDoTask; the per-state routines read
    /// task_id from it and so depend on that order.
    /// </summary>
    private entity.CharacterTask _cur_task;
    private bool _is_moving_scene;
    private bool _move_scene_direct_ok;
    private bool _is_playing_command;
    private Action _scene_play_callback;
    private bool _is_scene_play;
    private bool _find_enemy_ok;
    private Vector2 _find_enemy_pos;
    private object _talk_next_func;
    private int _talk_count;
    private Action<int> _talk_callback;
    private Dictionary<string, int> _talk_progress = new Dictionary<string, int>();
    /// <summary>
    /// Scene ids walked in list order by _MoveToLastScene, each one reached through its SceneLink
    /// entry position.
    /// </summary>
    private List<int> _cur_scene_path = new List<int>(); // 回退路径上的场景

    /// <summary>
    /// Runs once at startup: it creates both runners and hooks the scene and main-role events that
    /// later stop or restore them.
    /// </summary>
    public override void OnAppInit() {
        _game_play_task = new Task(true);
        _scene_play_task = new Task(true);
        PluginMM.scene.EnterSceneEvent += OnEnterScene;
        PluginMM.scene.LeaveSceneEvent += OnLeaveScene;
        PluginMM.mainRole.MainRoleChangeEvent += OnMainRoleChange;
    }

    public override void OnRestart() {
        StopScenePlay();
    }
    public void StopGamePlay() {
        _game_play_task.Stop();
    }
    /// <summary>
    /// A new routine is refused and only logged while a command or scene move is flagged, so a
    /// running move cannot be replaced by one started from outside.
    /// </summary>
    private void StartGamePlay(IEnumerator e) {
        if (IsPlayingCommand == false && IsMovingScene == false) {
            _game_play_task.Start(e);
        } else {
            string buf = "IsPlayingCommand:{0}, IsMovingScene:{1}".Fmt(IsPlayingCommand, IsMovingScene);
            Log.LogWarning(buf);
        }
    }
    private void OnEnterScene() {
        CheckRestoreScenePlay();
    }
    /// <summary>
    /// A scene change stops the scene-play runner when a move or command is flagged, since those
    /// routines span scenes; otherwise it stops plain game play.
    /// </summary>
    private void OnLeaveScene() {
        if (IsMovingScene || IsPlayingCommand) {
            StopScenePlay();
        } else {
            StopGamePlay();
        }
    }
    private void OnMainRoleChange() {
    }
    /// <summary>
    /// Returns true only while a scene move runs, so the caller can swallow the input. Other user
    /// input cancels the automatic routine unless a command, move or talk is in progress.
    /// </summary>
    public bool EatUserInput() {
        bool ret = false;
        if (_game_play_task.IsRunning) {
            if (IsMovingScene) {
                ret = true;
            }
            if (!(IsPlayingCommand || IsMovingScene || IsTalking)) {
                StopGamePlay();
            }
        }
        return ret;
    }
    private void Trace(string fmt, params object[] args) {
        if (BaseApp.config.trace_autoplay)
            Log.LogInfo(fmt, args);
    }
    private ObjBehaviour GetSelf() {
        return PluginMM.mainRole.GetMainRole();
    }
    public void StartDoTask(entity.CharacterTask ct) {
        if (ct != null) {
            StartGamePlay(_DoTaskMain(ct));
        }
    }
    private void LeaveDoTask() {
        _cur_task = null;
        Trace("离开AutoPlay任务");
    }
    /// <summary>
    /// The task limit must exist and the role must be in its normal state; otherwise the task is
    /// dropped before any routing. Its limit_type then picks one of four routines, and any other
    /// state is logged and left.
    /// </summary>
    IEnumerator _DoTaskMain(entity.CharacterTask ct) {
        _cur_task = ct;
        var self = GetSelf();
        var task_limit = City.TaskLimit.Get(ct.task_id);
        if (task_limit == null) {
            LeaveDoTask();
            yield break;
        }
		if (!self.IsNormalState()) {
            LeaveDoTask();
			Trace ("主角不在正常状态下");
			yield break;
		}
        switch (task_limit.limit_type) {
        case entity.MissionTaskState.CanAccepted:
            yield return _DoTaskCanAccept();
            break;
        case entity.MissionTaskState.CannotDelivery:
            yield return _DoTaskCanNotDeliver();
            break;
        case entity.MissionTaskState.CanDelivery:
            yield return _DoTaskCanDeliver();
            break;
        case entity.MissionTaskState.HaveDelivered:
            yield return _DoTaskHadDelivered();
            break;
        default:
            Trace("暂时还不支持的任务状态:{0}".Fmt(task_limit.limit_type));
            LeaveDoTask();
            break;
        }
    }
    IEnumerator _DoTaskCanAccept() {
        var task = PluginMM.task.model;
        entity.TaskBase task_base = task.GetTaskBaseNoCheckState(_cur_task.task_id);
        if (task_base == null) {
            LeaveDoTask();
            yield break;
        }
        // dst_sort_id is cast straight to TaskKind, so its numeric values must match the enum.
        var task_kind = (TaskKind)task_base.dst_sort_id;
        switch (task_kind) {
        case TaskKind.KILL:
            yield return _DoTask_KillMonster();
            break;
        case TaskKind.NPC:
            yield return _DoTask_NpcTalk();
            break;
        case TaskKind.TOLLGATE:
            yield return _DoTask_Tollgate(task_base);
            break;
        case TaskKind.GATHER:
            yield return _DoTask_Gather();
            break;
        // Unlike the other kinds this is a plain call, finished before the next step, because it
        // only opens a panel.
        case TaskKind.SPECIAL:
            _DoTask_Special(task_base);
            break;
        case TaskKind.KILLBOSS:
            break;
        case TaskKind.SUBMIT:
            break;
        default:
            Trace("待续...任务类型:{0}".Fmt(task_kind));
            LeaveDoTask();
            break;
        }
        yield break;
    }

    /// <summary>
    /// Here the kind comes from GetTaskKind, not from the task base. Only KILL and NPC start a
    /// routine; other listed kinds do nothing and keep _cur_task set.
    /// </summary>
    IEnumerator _DoTaskCanDeliver() {
        var task = PluginMM.task.model;
        var task_kind = task.GetTaskKind(_cur_task.task_id);
        switch (task_kind) {
        case TaskKind.KILL:
            yield return _DoTask_KillMonster();
            break;

        case TaskKind.NPC:
            yield return _DoTask_NpcTalk();
            break;

        case TaskKind.TOLLGATE:
            break;

        case TaskKind.KILLBOSS:
           break;
        case TaskKind.SUBMIT:
            break;
        case TaskKind.GATHER:
            break;
        default:
            Trace("待续...任务类型:{0}".Fmt(task_kind));
            LeaveDoTask();
            break;

        }
        yield break;
    }

    /// <summary>
    /// Only KILL and NPC are handled once delivered; every other kind, listed or not, is logged and
    /// the task is left.
    /// </summary>
    IEnumerator _DoTaskHadDelivered() {
        var task = PluginMM.task.model;
        var task_kind = task.GetTaskKind(_cur_task.task_id);
        switch (task_kind) {
        case TaskKind.KILL:
            yield return _DoTask_KillMonster();
            break;
        case TaskKind.NPC:
            yield return _DoTask_NpcTalk();
            break;

        case TaskKind.TOLLGATE:
        case TaskKind.KILLBOSS:
        case TaskKind.SUBMIT:
        case TaskKind.GATHER:
        default:
            Trace("待续...任务类型:{0}".Fmt(task_kind));
            LeaveDoTask();
            break;
        }
        yield break;
    }

    IEnumerator _DoTask_KillMonster() {
        yield return null;
    }

    IEnumerator _DoTask_NpcTalk() {
        yield return null;
    }

    IEnumerator _DoTask_Tollgate(entity.TaskBase task_base) {
        var tollgate = PluginMM.tollgate;
        tollgate.ShowTollgatePanel();
        yield return null;
    }
    /// <summary>
    /// Maps special_dst_id values to the panel or view they open; an id not listed, and 156, does
    /// nothing.
    /// </summary>
    private void _DoTask_Special(entity.TaskBase task_base) {
        switch (task_base.special_dst_id) {
        case 155: PluginMM.petEquipControl.ShowMainPanel(BaseApp.mcg_char_pkg.key, ""); break;
        case 156: break;
        case 157:
            PluginMM.strong.ShowStrongPanel(); 
            break;
        case 125: PluginMM.dailytask.ShowDailyTask(); break; //日常任务
        case 110: PluginMM.tollgate.ShowTollgatePanel(); break;

        case 164: PluginMM.gang.EnterGangView("", 0); break; //仙盟
        }
    }
    IEnumerator _DoTask_Gather() {
        yield return null;
    }
    IEnumerator _DoTask_Gather_Plane(int plant_id, int task_id) {
        yield return null;
    }
    public bool IsMovingScene { get { return _is_moving_scene; } }
    public void StartMoveToScene(int scene_id) {
        StartGamePlay(_MoveToScene(scene_id));
    }
    /// <summary>
    /// The flag is set before the first yield, so StartGamePlay refuses new routines from then on.
    /// _move_scene_direct_ok picks between one direct hop and the stored path.
    /// </summary>
    IEnumerator _MoveToScene(int dst_scene_id) {
        _is_moving_scene = true;
        Task.SetLeave(OnStopMoving);
        if (_move_scene_direct_ok) {
            yield return _MoveToScene_Direct(dst_scene_id);
        } else {
            yield return _MoveToLastScene();
        }
    }
    IEnumerator _MoveToScene_Direct(int dst_scene_id) {
        {
            Trace("移动到直接场景:{0}".Fmt(dst_scene_id));
            var ci = City.SceneLink.Get(dst_scene_id);
            if (ci == null) {
                Trace("场景:{0} 不存在".Fmt(dst_scene_id));
                yield break;
            }
            yield return _MoveToSceneAoi(ci.in_pos);
            // Reaching the entry point does not prove the scene changed, so the live scene id is
            // compared and the routine stops on a mismatch.
            if (PluginMM.scene.model.scene_id != dst_scene_id) {
                Trace("未移动到目标场景:{0}, 当前场景:{1}".Fmt(dst_scene_id, PluginMM.scene.model.scene_id));
                yield break;
            }
        }
        Trace("移动到目标场景:{0} 成功".Fmt(dst_scene_id));
    }
    IEnumerator _MoveToSceneAoi(int sceneaoi_id) {
        {
            Trace("移动到场景AOI:{0}".Fmt(sceneaoi_id));
            var ci = City.SceneAoi.Get(sceneaoi_id);
            if (ci == null) {
                Trace("场景AOI 不存在".Fmt(sceneaoi_id));
                yield break;
            }
            var self = GetSelf();
            if (self == null) {
                Trace("获取主角错误");
                yield break;
            }
            // The target is cleared and one frame yielded before walking, so the walk starts
            // without a selected target.
            self.SetTargetID(0);
            yield return null;
            yield return self.WalkTo(ci.pos);
        }
        Trace("移动到场景AOI:{0} 成功".Fmt(sceneaoi_id));
    }
    IEnumerator _MoveToTarget(ObjBehaviour target, float error) {
        {
            Trace("移动到目标");
            if (target == null) {
                Trace("参数错误");
                yield break;
            }
            var self = GetSelf();
            if (self == null) {
                Trace("获取主角错误");
                yield break;
            }
            self.SetTargetID(0);
            yield return null;
            yield return self.WalkTo(target, error);
            {//本次移动完毕：
                var dist = self.Dist(target);
                // Success allows 90 units beyond the requested error; with error 100, a final
                // distance of 190 is logged as success and 191 as failure.
                if (dist <= error + 90) {
                    Trace("移动到目标成功");
                } else {
                    Trace("移动到目标失败");
                }
            }
        }
    }
    /// <summary>
    /// A path entry with no SceneLink is skipped, but arriving in the wrong scene ends the whole
    /// walk, and later entries are not tried.
    /// </summary>
    IEnumerator _MoveToLastScene() {
        {
            Trace("移动到回退路径场景:{0}".Fmt(_cur_scene_path));
            for (int i = 0; i < _cur_scene_path.Count; i++) {
                int scene_id = _cur_scene_path[i];
                var ci = City.SceneLink.Get(scene_id);
                if (ci == null) {
                    Trace("场景:{0} 不存在".Fmt(scene_id));
                    continue;
                }
                yield return _MoveToSceneAoi(ci.in_pos);
                if (PluginMM.scene.model.scene_id != scene_id) {
                    Trace("未移动到目标场景:{0}, 当前场景:{1}".Fmt(scene_id, PluginMM.scene.model.scene_id));
                    yield break;
                }
            }
        }
        Trace("移动到回退路径场景:{0} 成功".Fmt(_cur_scene_path));
    }
    public bool IsPlayingCommand { get { return _is_playing_command; } }
    /// <summary>
    /// The command is split on '|' and each part trimmed, so "goto_scene | 12" gives the type
    /// "goto_scene" and argument "12". An unknown type runs nothing but is still logged as done.
    /// </summary>
    IEnumerator _PlayCommand(string cmd) {
        _is_playing_command = true;
        {
            var args = cmd.Split('|');
            if (args.Length > 0) {
                for (int i = 0; i < args.Length; i++) {
                    args[i] = args[i].Trim();
                }
                var cmd_type = args[0];
                Trace("开始执行教学条:{0}".Fmt(cmd));
                switch (cmd_type) {
                case "goto_scene":
                    yield return _DoCmd_GotoScene(args);
                    break;
                }
            }
        }
        Trace("执行完教学命令:{0}".Fmt(cmd));
    }
    /// <summary>
    /// The scene id is the second field and needs at least two fields; a non-numeric id makes
    /// int.Parse throw. The target comes from City.Scene, not City.SceneLink as in the other moves.
    /// </summary>
    IEnumerator _DoCmd_GotoScene(string[] args) {
        if (args.Length >= 2) {
            int scene_id = int.Parse(args[1]);
            var si = City.Scene.Get(scene_id);
            if (si != null) {
                yield return _MoveToSceneAoi(si.in_pos);
            }
        }
        yield break;
    }
}
