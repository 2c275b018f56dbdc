using System.Collections;

/************************************************************
 *  地图角色视野块 scene_aoi 
 ************************************************************/

namespace entity {
public class SceneAoi
{
	
	/**
	 * int
	 */
	public int id;
	
	
	/**
	 * int 视野块类型 1角色 2怪物 3npc 4一起采集的角色玩家
	 */
	public int type;
	
	
	/**
	 * int 角色类型或者怪物类型
	 */
	public int class_id;
	
	
	/**
	 * int 场景阶段id
	 */
	public int phase_id;
	
	
	/**
	 * int 场景ID
	 */
	public int scene_id;
	
	
	/**
	 * decimal(6,1) x轴座标
	 */
	public float x;
	
	
	/**
	 * decimal(6,1) y轴座标
	 */
	public float y;
	
	
	
	/**
	 * decimal(4,2) 朝向
	 */
	public float direction;
	
	
	/**
	 * string 巡逻路线 填写点的在x线段中的百分比 右上角为终点 右下角为起点
	 */
	public ArrayList patro_ways; 
	
	// 怪物是 门客ID ,  战纪的时候是召唤角色id ,
	public int caller_prof;

	// 怪物时 = 非0 ,1 猛士， 2英灵
	public int zhenying;
		
}
	
}
