using System.Collections;

/************************************************************
 *  buffer基础表 scene_buffer_base 
 ************************************************************/

namespace entity {
public class SceneBufferBase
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
	 * int 资源id
	 */
	public int res_id;
	
	/**
	 * int 图标资源id
	 */
	public int pic_id;

	public int texiao_id;

	/**
	 * string 名称
	 */
	public string nick;


	/**
	 * int 是否绑金支付
	 */
	public int is_en_use_gold;


	/**
	 * int 角色等级限制
	 */
	public int need_vip;



	/**
	 * int 使用CD,[考虑做在道具公共CD表中]
	 */
	public int cd_time;


	/**
	 * int buffer附属特效资源
	 */
	public int attach_res_id;
	
	
	/**
	 * int 是否自动拾取
	 */
	public int is_pickup_use;

	/**
	 * int buffer存在时间 MTIME
	 */
	public int life_mtime;
	
	
	/**
	 * int 阵映
	 */
	public int zhenying;


	/**
	 * string 组合buffer
	 */
	public ArrayList buffer_ids;
	
	
	
	
	/**
	 * int 陷阱ID
	 */
	public int trap_id;
	
	
	/**
	 * string 技能类型
	 */
	public int skill_type;
	
	
	/**
	 * int 技能参修1
	 */
	public int skill_value1;


	/**
	 * int 技能参修2
	 */
	public int skill_value2;




	/**
	 * int 得分
	 */
	public int score;
	

	/**
	 * string 是否确认提示语 没有就空串
	 */
	public string ok_tips;


	/**
	 * string 操作提 示语
	 */
	public string intro;
	
		
}
	
}
