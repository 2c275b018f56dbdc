using UnityEngine;

internal partial class ObjectModel : Model
{
	// 单机场景里的场景 buff: 物品类 (aoi_type 7) 的 item_type 3
	public ObjBehaviour AddLocalSceneBuffer(int base_id, Vector3 pos)
	{
		ObjData data = new ObjData();
		data.aoi_id = 0;
		data.base_id = base_id;
		data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM;
		data.pos = PluginMM.scene.GetPos(pos.x, pos.z);

		ItemAppearData appear = new ItemAppearData();
		appear.item_type = 3;
		appear.SetBaseId(base_id);
		data.appear = appear;

		return PluginMM.obj.AddObject(data, true);
	}
}
