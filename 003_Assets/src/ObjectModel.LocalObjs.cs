using UnityEngine;

// 情缘任务: 在本地创建任务NPC (as AddLocalOther)
partial class ObjectModel
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ObjBehaviour AddLocalNpc(int npc_id, float x, float y)
    {
        var data = new ObjData();
        data.aoi_id = 0;
        data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC;
        data.base_id = npc_id;
        data.pos = PluginMM.scene.GetPos(x, y);

        ObjAppearData appear = ObjUtils.CreateNpcAppearData(npc_id, true);
        if (appear != null)
        {
            data.appear = appear;
            appear.aoi_id = data.aoi_id;
            appear.aoi_type = data.aoi_type;
        }

        return PluginMM.obj.AddObject(data, true);
    }
}
