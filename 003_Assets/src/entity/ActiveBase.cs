using System.Collections;
using UnityEngine;

namespace entity
{
public class ActiveBase{
    public int id;//活动编号        
    public int	 game_type_id;//游戏类型编码        
    public string	 game_title;//活动标题        
    public int label_type;//活动大类，1：日常活动；2：支线活动；3：BOSS活动；4：竞技活动        
    public int is_team_game;//是否组队战，1：是；2：否        
    public int is_can_robot;//是否允许机器人参加，0：不允许；1：允许        
    public int member_num_max;//活动允许的最大队员数，用于匹配使用        
    public int active_open_level;//开启等级，如：50，60，70等        
    public int other_srv_join;//此活动是否是跨服活动，参与匹配范围,int 0 ,不识别跨服；1,同类活动之间跨服匹配；        
    public int counter_id;//活动计数编号        
    public string help_intr;//介绍        
    public string rewards_intr;//奖励说明        
    public string active_time_intr;//时间说明        
    public string active_time_intr_ex;//额外活动时间可能性说明        
    /// <summary>
    /// 活动时间段，由字典数组构成
    /// </summary>
    public Hashtable active_time;//活动开启时间        
    //额外活动时间可能性        
    public Hashtable active_time_ex;        
    ///<summary>
    ///活动是否有预览功能，1：有；0：没有；
    ///</summary>
	public int has_preview;//活动是否有一个预览功能        
    ///<summary>
    ///预览活动是否没开启，如：竞技场5个活动还没开放，一直在预览中显示，预览中的活动点击也是无效的，也没有任何提示和操作；1：是（此字段对跨服活动有效），0：否        
    ///</summary>
	public int is_not_open;        
    ///<summary>
    ///开启依赖的父亲系统ID，一般是活动依赖于游戏的开启        
    ///</summary>
	public int parent_func_open_id;        
    ///<summary>
    ///预览到活动给用户的页面标题列表，服务端发消息，及客户端直接显示在图游戏游中的标题（如下活动列表的播报：：单刀赴会、失落神庙）        
    ///</summary>
	public int[] preview_title_list;
}
}
