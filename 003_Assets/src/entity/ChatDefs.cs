namespace entity
{
	public class ChatDefs
	{
		/// <summary>
		/// 系统向中心查询的特殊标识 
		/// </summary>
		public const int ROLE_SYS_BACKEND_GM_GCID = 1;
		/// <summary>
		/// 系统虚拟unique_key 
		/// </summary>
		public const string ROLE_SYS_BACKEND_GM_UK = "1";
		/// <summary>
		/// 中心返回需要查询CID的下标
		/// </summary>
		public const int NEED_CENTER_RETURN = -1;
		/// <summary>
		/// 向中心查询类型 CID  
		/// </summary>
		public const int B2CENTER_GET_GCID = 1;
		/// <summary>
		/// 向中心查询类型 unique_key
		/// </summary>
		public const int B2CENTER_GET_UNIKEY = 2;
		/// <summary>
		/// 角色账号操作类型-禁止
		/// </summary>
		public const int BAN_OPERATION_BAN = 1;
		/// <summary>
		/// 角色账号操作类型-解封
		/// </summary>
		public const int BAN_OPERATION_UNBAN = 2;
		/// <summary>
		/// 角色账号操作类型-禁言(万人频道发信息)
		/// </summary>
		public const int BAN_OPERATION_FORBID_TALK = 3;
		/// <summary>
		/// 角色账号操作类型-解除禁言(万人频道发信息)
		/// </summary>
		public const int BAN_OPERATION_UNFORBID_TALK = 4;
		/// <summary>
		/// 聊天内容-私聊消息发送间隔(秒)
		/// </summary>
		public const int CHAT_SECRET_INTERVAL = 2;
		/// <summary>
		/// 聊天内容-队伍消息发送间隔(秒)
		/// </summary>
		public const int CHAT_TEAM_INTERVAL = 2;
		/// <summary>
		/// 聊天内容-公会消息发送间隔(秒)
		/// </summary>
		public const int CHAT_GANG_INTERVAL = 2;
		/// <summary>
		/// 聊天内容-场景消息发送间隔(秒)	默认CD为5秒（无论任何聊天频道，主动聊天都是消耗5秒CD）
		/// </summary>
		public const int CHAT_SCENE_INTERVAL = 5;
		/// <summary>
		/// 聊天内容-世界消息发送间隔(秒)
		/// </summary>
		public const int CHAT_WORLD_INTERVAL = 5;
		/// <summary>
		/// 聊天内容-鸽子消息发送间隔(秒)
		/// </summary>
		public const int CHAT_PIGEON_INTERVAL = 2;
		/// <summary>
		/// 聊天内容-禁言消息发送间隔(秒)
		/// </summary>
		public const int CHAT_FORBID_INTERVAL = 3600;
		/// <summary>
		/// 聊天内容-场景消息发送间隔(秒)	默认CD为30秒（在2016年5月5日之后到8月4号之前al版本号用这个30秒）
		/// </summary>
		public const int CHAT_SCENE_WORLD_INTERVAL_BEFORE_52 = 30;
		/// <summary>
		/// 聊天内容-场景消息发送间隔(秒)	默认CD为60秒（在2016年5月5日之前用这个60秒）
		/// </summary>
		public const int CHAT_SCENE_WORLD_INTERVAL_BEFORE_40 = 60;
		/// <summary>
		/// 聊天内容-场景消息发送间隔(秒)	默认CD为30秒（在2016年8月4日之前al版本号用这个30秒）
		/// </summary>
		public const int CHAT_SCENE_WORLD_INTERVAL_BEFORE_51 = 30;
		/// <summary>
		/// 聊天内容-场景消息发送间隔(秒)	默认CD为5秒（在2016年8月5日正式启用这个公测版本5秒）
		/// </summary>
		public const int CHAT_SCENE_WORLD_INTERVAL_BEFORE_OTHER = 5;
		/// <summary>
		/// 聊天类型-私聊
		/// </summary>
		public const int CHAT_TYPE_SECRET = 1;
		/// <summary>
		/// 聊天类型-队伍
		/// </summary>
		public const int CHAT_TYPE_TEAM = 2;
		/// <summary>
		/// 聊天类型-频道
		/// </summary>
		public const int CHAT_TYPE_GANG = 3;
		/// <summary>
		/// 聊天类型-场景
		/// </summary>
		public const int CHAT_TYPE_SCENE = 4;
		/// <summary>
		/// 聊天类型-世界
		/// </summary>
		public const int CHAT_TYPE_WORLD = 5;
		/// <summary>
		/// 聊天类型-禁言--只允许GM发言
		/// </summary>
		public const int CHAT_TYPE_FORBID = 6;
		/// <summary>
		/// 聊天类型-鸽子
		/// </summary>
		public const int CHAT_TYPE_PIGEON = 7;
		/// <summary>
		/// 聊天类型-PK全服通告
		/// </summary>
		public const int CHAT_TYPE_PKALL = 8;
		/// <summary>
		/// 聊天-系统推送 初始CD 10秒，第一次聊天通知发送
		/// </summary>
		public const int CHAT_TYPE_KILL_NOTICE = 100;
		/// <summary>
		/// 战力值排行榜前10名的 不让玩家被禁言
		/// </summary>
		public const int CH_FAPACITY_RANK_MIN_FORBIDTALK = 10;
		/// <summary>
		/// 玩家聊天世界频道 触发刷屏  则禁言7200秒
		/// </summary>
		public const int GAME_IN_FORBID_TALK_SEC_PER = 7200;
		/// <summary>
		/// 玩家聊天世界频道 触发禁言10次后 战力值排行榜前10名玩家 战力值下降5%
		/// </summary>
		public const int CH_FAPACITY_FORBIDTALK_TIMES = 10;
		/// <summary>
		/// 聊天字数的最大上限
		/// </summary>
		public const int CHAT_MAX_LENGTH = 1024;
		/// <summary>
		/// 聊天婚戒预定消息传递标志
		/// </summary>
		public const string CHAT_WEDDING_FACE = "#063";
		public const string CHAT_FC_1 = "#064";
		/// <summary>
		/// 爱情表白颜文字表情1到10
		/// </summary>
		public const string CHAT_FC_2_10 = "#065";
		/// <summary>
		/// 切片表情1到10
		/// </summary>
		public const string CHAT_SLICE_1 = "#061";
		/// <summary>
		/// 切片表情1到10
		/// </summary>
		public const string CHAT_SLICE_2_10 = "#062";
		/// <summary>
		/// 预选赛获取的战队信息数量
		/// </summary>
		public const int BEST_TEAM_MSG_NUM = 10;
		/// <summary>
		/// 私聊开放等级
		/// </summary>
		public const int SECRET_CHATLV = 30;
		public object chat_type2_interval;
		public object gang3;
		public object slice10;
		public object fc10;
	}
}
