/************************************************************
 *  视野块 scene_aoi.type 中客户端另用的类型; 角色/怪物/npc/传送点等见 AoiObjectType
 ************************************************************/

namespace entity {
public enum SceneAoiType
{
	saoi_type_buff = AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM,	// 场景 buff 点: 物品类 aoi (SceneResPack.AddAoi 以物品类 + item_type 3 预载场景 buff)
}
}
