/*
 * Builds a player-type ObjData at pos, copies its aoi type onto the appearance, and hands the data
 * to PluginMM.obj.AddObject.
 */
using UnityEngine;

partial class ObjectModel
{
    // 测试: 在 pos 处加一个本地角色
    public ObjBehaviour AddTestRole(RoleAppearData app, Vector3 pos)
    {
        ObjData data = new ObjData();
        data.aoi_type = (byte)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
        data.pos = pos;
        app.aoi_type = data.aoi_type;
        data.appear = app;
        return PluginMM.obj.AddObject(data, true);
    }
}
