using System.Collections;
using UnityEngine;

namespace entity
{
	// 天榜
	public class BestTeamDefs 
	{
		public const int TEAM_MEMBER_NUM = 1; //单人天榜 1
		
		//排行榜类型
		public const int SORT_ID_KING = 1;	      // 第一名
		public const int SORT_ID_LEVEL = 2;		// 最高级
		
		// 关卡ID
		public const int ZONE_ID_KING = -1;	// 天榜第一名挑战ID
		
		public const int CS_ROUND = 0;		// 默认为无限轮
		public const int CS_MAX_TIMES = 10; //	10
		
		// 奖励模式
		public const int REWARD_SREIOS_ID_BEG = 1; // 开始
		public const int REWARD_SREIOS_ID_END = 1; // 结束
		
		public const int MIN_LEVEL_JOIN = 90;	// 筑基前不进天榜
	}
	
	
	// DB_index: 1:static
	public class BestTeamReward 
	{
		public int id;
		public int series_id;
		public int sort_id;
		public int top_n; 
		public string intro; 
		public ArrayList reward_equips_list;
		public int order_by; 
	}
	
	
	
	// DB_index: 1
	public class BestTeamSupport 
	{
		public int id			;  /* 编号 */
		public int top_n		;  /* 天榜前top_n名等级 */
		public int max_silver	;  /* 最多领取灵石 */
	}
	
	// 天榜助威常量
	public class BestTeamSupportDefs 
	{
		public const int BEST_TEAM_SUPPORT_TEAM_WIN_RETURN = 200; //助威获胜增加灵石
		public const int BEST_TEAM_SUPPORT_TEAM_LOSE_RETURN = 50; //助威未成功增加灵石
		public const bool BEST_TEAM_SUPPORT_IS_OPEN = true; //是否开通天榜助威功能
		public const int BEST_TEAM_SUPPORT_MARK_CD = 5; //助威CD时间 单位：分钟
		public const int BEST_TEAM_SUPPORT_TOPLIST_RANK = 10; //天榜前TOP_RANK名不进行助威
	}
	
	
	// 数据库“team_support_info”表
	// DB_TABLE:team_support_info
	public class BestTeamSupportInfo 
	{
		public int key   	; /* 记录KEY值 */
		public int top_n 	; /* 助威TOP_N级房间 */
		public int team_id	; /* 天榜队伍ID */
		public int silver	; /* 已获取灵石 */
	}
	
	// 数据库“team_support_log”表
	// DB_TABLE:team_support_log
	public class BestTeamSupportLog 
	{
		public int level_key		; /* 地图ID */
		public int top_n 			; /* 助威TOP_N级房间 */
		public string title 		; /* 助威房间人物ID的名字 */
		public int silver 			; /* 获取灵石数 */
		public int is_win			; /* 助威是否成功 */
	}
	
	// 数据库“team_support_toplist”表
	// DB_TABLE:team_support_toplist
	public class BestTeamSupportToplist 
	{
		public int rank		; /* 排名 */
		public int level_key	; /* 排名第一玩家的KEY值 */
		public string title	; /* 排名第一玩家的名字 */
		public string cpt_nick; /* 排名第一玩家的队长名字 */
		public long silver		; /* 排名第一玩家的助威数 */
		public int top_n		; /* 助威TOP_N级房间 */
		public int team_id	; /* 天榜队伍ID */
	}
}
