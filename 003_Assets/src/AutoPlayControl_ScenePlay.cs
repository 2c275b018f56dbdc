using System.Collections;
using System.Collections.Generic;

// 场景刷级的各步: 等对话, 找路径, 进场景, 打怪
partial class AutoPlayControl
{
    // 刷级已开始, 且没有对话在进行
    bool IsRun()
    {
        return _is_scene_play && !IsTalking;
    }

    // 标记刷级开始, 然后等对话放完; 不是迭代器: 离开回调登记在 _ScenePlay_Main 的栈帧上, 刷级的 Task 停止时执行
    IEnumerator _ScenePlay_Talk()
    {
        if (!_is_scene_play)
        {
            _is_scene_play = true;
            Task.SetLeave(_ScenePlay_Leave);
            if (bgp != null) bgp();
        }
        return _ScenePlay_WaitTalk();
    }

    IEnumerator _ScenePlay_WaitTalk()
    {
        while (IsTalking) yield return null;
    }

    // 进行中的主线杀怪任务
    static entity.CharacterTask GetKillTask()
    {
        var task = PluginMM.task.model.GetCurrentMainTask();
        if (task == null || task.status != entity.CharacterTask.STATUS_INPROGRESS || task.task_base.dst_sort_id != (int)TaskKind.KILL) return null;
        return task;
    }

    // 刷级要走的场景路径 (含起点): 有杀怪任务时去任务场景, 否则就在起点场景
    int[] _ScenePlay_GetPath(int? scene_id, out entity.CharacterTask task)
    {
        task = GetKillTask();
        int src = scene_id ?? PluginMM.scene.model.scene_id;
        int dst = task != null ? task.task_base.dst_scene_id : src;
        List<int> path = ScenePath.FindPath(src, dst);
        return path != null ? path.ToArray() : new int[0];
    }

    // 沿路径进入刷级场景
    IEnumerator _ScenePlay_Enter(int scene_id, int[] path, entity.CharacterTask task)
    {
        if (PluginMM.scene.model.scene_id == scene_id) yield break;
        _cur_scene_path.Clear();
        _cur_scene_path.AddRange(path);
        yield return Task.Call(_MoveToScene(scene_id));
        OnStopMoving();
    }

    // 在场景里打怪, 或由场景自己挂机
    IEnumerator _ScenePlay_Fight(int[] path, entity.CharacterTask task)
    {
        var behavior = PluginMM.scene.CurrentBehavior;
        ScenePlayInfo info = behavior.GetScenePlayInfo();
        if (info.type == ScenePlayType.Custom)
            yield return Task.Call(behavior.ScenePlay());
        else
            yield return Task.Call(_ScenePlay_KillEnemy(info));
        yield return new UnityEngine.WaitForSeconds(1); // 没有可打的怪时 (打怪立即结束), 等怪刷新再找, 不在同一帧里空转
    }

    // 还要不要打怪: 刷级在进行, 且杀怪任务还没打够 (count 已杀, is_boss_count 要杀)
    bool IsAllowKillEnemy(out int count, out int is_boss_count)
    {
        var task = GetKillTask();
        count = task != null ? task.fin_cnt : 0;
        is_boss_count = task != null ? task.need_cnt : 0;
        if (!IsRun()) return false;
        return task == null || count < is_boss_count;
    }

    ObjBehaviour FindNearestEnemy()
    {
        var self = GetSelf();
        return self != null ? PluginMM.obj.FindNearestEnemy(self, 10f) : null; // 10: 同自动攻击找敌人的半径
    }
}
