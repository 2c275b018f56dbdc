using UnityEngine;

// 情缘 NPC 对话: 查场景里某 NPC 的位置
static class TalkLoversManager
{
    public static Vector2 GetNpcCell(int scene_id, int npc_base_id)
    {
        foreach (var aoi in DBUtils.GetSceneAoiListBySceneId(scene_id))
        {
            if (aoi.type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC && aoi.class_id == npc_base_id)
                return new Vector2(aoi.x, aoi.y);
        }
        return Vector2.zero;
    }
}
