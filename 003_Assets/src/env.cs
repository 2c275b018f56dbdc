using System.Collections.Generic;

// 自动刷级的运行环境 (PluginMM.environment): 下一个去刷级的场景, 存下了数据的场景
class env
{
    // 存下了数据的场景 (scene_id -> 场景配置), 在这些场景里就地刷级
    public static Dictionary<int, entity.SceneBase> SceneDatasbackup = new Dictionary<int, entity.SceneBase>();

    // 主线任务的目标场景, 没有时为 0
    public int GetNextRunningSceneId()
    {
        var task = PluginMM.task.model.GetCurrentMainTask();
        return task != null ? task.task_base.dst_scene_id : 0;
    }
}
