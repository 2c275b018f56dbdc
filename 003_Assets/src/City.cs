using UnityEngine;

// 自动玩法查的城市数据: 任务的状态、从当前场景去某场景的传送点、场景 AOI 的位置 (取自任务数据与 DB)
static class City
{
    public class TaskLimitInfo
    {
        public entity.MissionTaskState limit_type;
    }

    public class SceneLinkInfo
    {
        public int in_pos; // 当前场景里通往该场景的传送点 sceneaoi_id
    }

    public class SceneAoiInfo
    {
        public Vector2 pos;
    }

    public static class TaskLimit
    {
        public static TaskLimitInfo Get(int task_id)
        {
            var ct = PluginMM.task.model.GetOwnTask(task_id);
            if (ct == null) return null;
            var info = new TaskLimitInfo();
            info.limit_type = (entity.MissionTaskState)ct.status;
            return info;
        }
    }

    public static class SceneLink
    {
        public static SceneLinkInfo Get(int scene_id)
        {
            entity.SceneAoi aoi;
            int idx;
            if (!ScenePath.FindTransfer(PluginMM.scene.model.scene_id, scene_id, out aoi, out idx)) return null;
            var info = new SceneLinkInfo();
            info.in_pos = aoi.id;
            return info;
        }
    }

    public static class Scene
    {
        public static SceneLinkInfo Get(int scene_id)
        {
            return SceneLink.Get(scene_id);
        }
    }

    public static class SceneAoi
    {
        public static SceneAoiInfo Get(int sceneaoi_id)
        {
            var aoi = DB.SceneAoiMap[sceneaoi_id];
            if (aoi == null) return null;
            var info = new SceneAoiInfo();
            info.pos = new Vector2(aoi.x, aoi.y);
            return info;
        }
    }
}
