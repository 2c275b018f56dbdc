/************************************************************
 * 场景角色摆放点枚举标记
 ************************************************************/
namespace entity {
public class ScenePositionDefs
{
	/**
	 * int 怪物 
	 */
	public const int SCENE_POSITION_TYPE_MONSTER = 1;	
	
	
	/**
	 * int 采集怪物 	
	 * $use for client: 服务器已废弃此类型, 新的采集怪物修改类型为: 3
	 */
	public const int SCENE_POSITION_TYPE_CAIJI = 2;	
	
	
	/**
	 * int 宝箱
	 */
	public const int SCENE_POSITION_TYPE_WABAO = 3;	

	
	/**
	 * int NPC
	 */
	public const int SCENE_POSITION_TYPE_NPC = 4;	
}
	
}
