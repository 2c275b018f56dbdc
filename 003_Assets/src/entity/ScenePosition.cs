/************************************************************
 *  场景中怪物采集木马的位置及属性 scene_position 
 ************************************************************/

namespace entity {
public class ScenePosition
{
	
	/**
	 * int 
	 */
	public int id;
	
	
	/**
	 * int 表示 场景中的 怪1/宝箱2/木马3/npc4
	 */
	public int type;
	
	
	/**
	 * int 
	 */
	public int scene_id;
	
	
	
	/**
	 * int 采集的方向 传的时候*10 , 4, 6 ,4, 
	 */
	public int direction;
	
	
	/**
	 * int 怪在 场景中的坐标 采集的位置 传的时候 * 10  1121 , 1332
	 */
	public int x;
	
	
	/**
	 * int 
	 */
	public int y;

	// int 怪物效果
	public int value;
		
}
	
}
