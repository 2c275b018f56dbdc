/************************************************************
 *  视野块 scene_aoi.type 中客户端另用的类型; 角色/怪物/npc/传送点等见 AoiObjectType
 ************************************************************/

namespace entity {
public enum SceneAoiType
{
	saoi_type_buff = 24,	// 场景 buff 点; value not fixed by the code
}
}
