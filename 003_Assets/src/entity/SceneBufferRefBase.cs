using System.Collections;

/************************************************************
 *  场景buffer刷新基础表 scene_buffer_ref_base 
 ************************************************************/

namespace entity {
public class SceneBufferRefBase
{
	/**
	 * int 
	 */
	public int id;
	
	
	/**
	 * int 
	 */
	public int sort_id;
	
	
	/**
	 * int scene表id
	 */
	public int scene_id;
	
	
	
	/**
	 * string scene_buffer_base表
	 */
	public ArrayList scene_buffer_ids;
	
	
	/**
	 * int 掉落类型，采集 掉落物品
	 */
	public int drop_type;
	
	
	
	/**
	 * int 用于拾取，每人可以拾取最大个数，用于刷新时
	 */
	public int max_pickup_num;
	
	
	/**
	 * int 用于拾取，掉落范围计算半径
	 */
	public int drop_radius;
	
	
	
	
	/**
	 * int 小于10的所有加为1，在某个掉落区域是否有相同的掉出，如什么都有是换位置，如只有1种，是不换位置
	 */
	public int is_in_one_area;
	
	
	
	
	
	/**
	 * int refs刷新频率，多少分钟 PTIME(),换start_time
	 */
	public int ref_frequency;
	
	
	/**
	 * int 用于拾取，每次刷新个数
	 */
	public int ref_per_num;
	
	

	/**
	 * string 指定刷新时间 时间点，可多个时间点"1002,1329"来实现，是和ptime一起做的
	 */
	public ArrayList ref_time_dots;
	
	
	/**
	 * int 是否开启后台刷新 gs_id = 1
	 */
	public int is_bc;
		
}
	
}
