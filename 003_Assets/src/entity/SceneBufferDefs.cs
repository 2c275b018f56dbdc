/************************************************************
 * 场景宝箱枚举标记
 ************************************************************/
namespace entity {
/// <summary>
/// Integer codes for scene buffers: drop types 0 to 3, gather time and gather level limit, sort
/// types 1 to 7, and specific buffer ids.
/// </summary>
public class SceneBufferDefs
{
	/**
	 * int 掉落方式
	 * 掉落到地上
	 */
	public const int SCENE_BUFFER_DROP_TYPE_DROP_ITEM = 0;	

	/**
	 * int 掉落方式
	 * 点击采集
	 */
	public const int SCENE_BUFFER_DROP_TYPE_GATHER = 1;	

	
	/**
	 * int 掉落方式
	 * 掉落原地定点坐下随机帖图
	 */
	public const int SCENE_BUFFER_DROP_TYPE_DROP_POSS_SIT_RAND = 2;	

	
	/**
	 * int 掉落方式
	 * 不参与refs
	 */
	public const int SCENE_BUFFER_DROP_TYPE_NO_REF = 3;	
	
	
	/**
	 * 采集时间
	 */
	public const int GATHER_TIME = 5;
	
	
	/**
	 * 场景奖励buffer 采集显示等级
	 */
	public const int SCENE_REWARD_GATHER_LEV_LIMIT = 30;
	
	
	/**
	 * int 普通Buffer
	 */
	public const int SCENE_BUFFER_SORT_BUFFER = 1;
	
	
	/**
	 * int 特殊技能
	 */
	public const int SCENE_BUFFER_SORT_SPECIAL_SKILL = 2;	
	
	
	/**
	 * int 陷阱
	 */
	public const int SCENE_BUFFER_SORT_TRAP = 3;	
	
	
	/**
	 * int 得分
	 */
	public const int SCENE_BUFFER_SORT_SCORE = 4;	
	
	/// <summary>
	/// Sort 5 continues the documented sort types 1 to 4 above.
	/// </summary>
	public const int SCENE_BUFFER_SORT_BUFFER_NS_BIANSHEN = 5;	

	public const int SCENE_BUFFER_SORT_BUFFER_ZOMBIE_VIRUS = 6;	
    
	public const int SCENE_BUFFER_SORT_BUFFER_ZOMBIE_XUEQING = 7;
	    
    /// <summary>
    /// Fixed buffer ids for the FREE and SUPER GUWU variants.
    /// </summary>
    public const int SCENE_BUFFER_ID_GUWU_FREE = 1001;
    public const int SCENE_BUFFER_ID_GUWU_SUPER = 1002;
	

    /// <summary>
    /// SHENGJIAN uses two ids: 1030 is a scene buffer id, while 40000011 is a separate buffer id in
    /// a different id range.
    /// </summary>
    public const int SHENGJIAN_SCENE_BUFFER_ID = 1030;
    public const int SHENGJIAN_BUFFER_ID = 40000011;
}
	
}
