namespace entity
{
	public class CharacterDefs
	{
		/// <summary>
		/// 手机浏览器-安卓
		/// </summary>
		public const int BROWSER_ID_FOR_ANDROID = 1;
		/// <summary>
		/// 手机浏览器-IPHONE
		/// </summary>
		public const int BROWSER_ID_FOR_IPHONE = 2;
		/// <summary>
		/// 手机浏览器-IPAD
		/// </summary>
		public const int BROWSER_ID_FOR_IPAD = 3;
		/// <summary>
		/// 血猪
		/// </summary>
		public const int PROF_ID_START = 1;
		public const int PROF_ID_FOR_XUEZHU = 1;
		/// <summary>
		/// 诏唤师
		/// </summary>
		public const int PROF_ID_FOR_ZHAOHUANSHI = 2;
		/// <summary>
		/// 战士
		/// </summary>
		public const int PROF_ID_FOR_ZHANSHI = 3;
		public const int PROF_ID_END = 3;
		public const int PROF_ID_FOR_NONE = 10;
		/// <summary>
		/// 角色等级最大值
		/// </summary>
		public const int CHARACTER_LEVEL_MAX = 240;
		public const int DRAGON_EQUIP_LEVEL_MAX = 240;
		/// <summary>
		/// 体魄HP1
		/// </summary>
		public const int CHARACTER_HP_INDEX_MAX_HP = 1;
		/// <summary>
		/// 先攻HP2
		/// </summary>
		public const int CHARACTER_HP_INDEX_MAX_HP_2 = 2;
		/// <summary>
		/// 后援HP3
		/// </summary>
		public const int CHARACTER_HP_INDEX_MAX_HP_3 = 3;
		/// <summary>
		/// 角色的 默认场景ID
		/// </summary>
		public const int CHARACTER_DEFAULT_SCENE_ID = 10021;
		/// <summary>
		/// 角色在该地图中的 默认X座标
		/// </summary>
		public const int CHARACTER_DEFAULT_POS_X = 29;
		/// <summary>
		/// 角色在该地图中的 默认Y座标
		/// </summary>
		public const int CHARACTER_DEFAULT_POS_Y = 20;
		/// <summary>
		/// 角色的 默认方向
		/// </summary>
		public const int CHARACTER_DEFAULT_DIRECTION = 60;
		public const int CAHRACTER_DEFAULT_SPEED = 6;
		/// <summary>
		/// 最多有多少个角色
		/// </summary>
		public const int CHARACTER_NUM_MAX = 100;
		/// <summary>
		/// 复生时间
		/// </summary>
		public const int RELIVE_CD_SECONDS = 10;
		public const int CHARACTER_FOV_SIZE = 12;
		/// <summary>
		/// 角色的 身体大小。 该值为角色占用的瓦片范围，0表示占用单个瓦片，1单个瓦片以9宫格方式向周围扩展一圈瓦片，2则扩展2圈
		/// </summary>
		public const int CHARACTER_BODY_SIZE = 0;
		public const int CHARACTER_DEFAULT_JUMP_DISTANCE = 12;
		/// <summary>
		/// 男
		/// </summary>
		public const int CHARACTER_GENDER_MAN = 1;
		/// <summary>
		/// 女
		/// </summary>
		public const int CHARACTER_GENDER_WOMAN = 2;
		/// <summary>
		/// 是否在线标识-是
		/// </summary>
		public const int IS_ONLINE_YES = 1;
		/// <summary>
		/// 是否在线标识-否
		/// </summary>
		public const int IS_ONLINE_NO = 0;
		/// <summary>
		/// 金币流回馈标识
		/// </summary>
		/// <summary>
		///  未检查
		/// </summary>
		public const int GOLD_STATE_IS_NOT_CHECKED = 0;
		/// <summary>
		/// 已检查
		/// </summary>
		public const int GOLD_STATE_IS_CHECKED = 1;
		/// <summary>
		/// 角色保护类型-复活时受伤害保护
		/// </summary>
		public const int PROTECT_TYPE_ID_FOR_RELIVE = 1;
		/// <summary>
		/// 角色保护类型-进入场景保护
		/// </summary>
		public const int PROTECT_TYPE_ID_FOR_ENTER_SCENE = 2;
		public const int SAFE_TIME_FOR_ENTER_SCENE = 10;
		public const int SAFE_TIME_FOR_NO_ENTER_SCENE_MAX = 5000;
		public const int SAFE_TIME_FOR_RELIVE = 5;
		/// <summary>
		/// 角色执行动作类型-移动
		/// </summary>
		public const int DO_TYPE_FOR_MOVE = 1;
		/// <summary>
		/// 角色执行动作类型-采集
		/// </summary>
		public const int DO_TYPE_FOR_GATHER = 2;
		/// <summary>
		/// 最大限制经验      为32位int的最大值  相当于21亿之内
		/// </summary>
		public const int MAX_LIMIT_EXP = 2147483646;
		/// <summary>
		/// 最大限制银币
		/// </summary>
		public const int MAX_LIMIT_SILVER = 999999999;
		/// <summary>
		/// 最大限制金币
		/// </summary>
		public const int MAX_LIMIT_GOLD = 999999999;
		/// <summary>
		/// 最大限制真气
		/// </summary>
		public const int MAX_LIMIT_ZHENQI = 9999999;
		/// <summary>
		/// 最大限制荣誉
		/// </summary>
		public const int MAX_LIMIT_HORNOR = 999999999;
		/// <summary>
		/// 最大限制贡献
		/// </summary>
		public const int MAX_LIMIT_CONTRIBUTE = 9999999;
		/// <summary>
		/// 最大限制目魂
		/// </summary>
		public const int MAX_LIMIT_MUHON = 9999999;
		public const int MAX_LIMIT_HP = 9999999;
		public const int MAX_LIMIT_ATTACK = 99999;
		public const int MAX_LIMIT_DEFFENCE = 99999;
		public const int MAX_LIMIT_HIT = 99999;
		public const int MAX_LIMIT_DODGE = 99999;
		public const int MAX_LIMIT_CRITICAL_HIT = 99999;
		public const int MAX_LIMIT_CRITICAL_HIT_RESIST = 99999;
		/// <summary>
		/// 活力上限
		/// </summary>
		public const int MAX_LIMIT_VIT = 150;
		/// <summary>
		/// 精力上限
		/// </summary>
		public const int MAX_LIMIT_ENDURANCE = 50;
		/// <summary>
		/// 行动力上限
		/// </summary>
		public const int MAX_LIMIT_ACTION_POWER = 10;
		/// <summary>
		/// 最大限制雷魂
		/// </summary>
		public const int MAX_LIMIT_SHOUHUN = 9999999;
		/// <summary>
		/// 最大限制邀请好友积分
		/// </summary>
		public const int MAX_LIMIT_INVITE_SCORE = 9999999;
		/// <summary>
		/// 最大限制龙值
		/// </summary>
		public const int MAX_LIMIT_DRAGONSHARD = 9999999;
		/// <summary>
		/// 经验来源类型-队伍共享
		/// </summary>
		public const int EXP_RADIX_TYPE_ID_FOR_SUBLINE_TEAM = 1;
		/// <summary>
		/// 充值1元 = 10金币
		/// </summary>
		public const int RMB_2_GOLD_NUM = 10;
		public const int BAN_STATUS_NO_BAN = 0;
		public const int BAN_STATUS_BAN = 1;
		public const int BAN_STATUS_FORBID_TALK_GM = 2;
		public const int BAN_STATUS_FORBID_TALK_PLAYER = 3;
		public const int VIEW_TYPE_ALL = 1;
		public const int VIEW_TYPE_FRIEND = 2;
		public const int VIEW_TYPE_NONE = 3;
		/// <summary>
		/// 普通保存
		/// </summary>
		public const int SAVE_TYPE_NORMAL = 1;
		/// <summary>
		/// 退出登录时保存角色数据
		/// </summary>
		public const int SAVE_TYPE_LOGOUT = 21;
		/// <summary>
		/// 默认 角色信息存盘 周期时间
		/// </summary>
		public const int CHARACTER_DEFAULT_SAVE_TO_DB_SECOND = 60;
		/// <summary>
		/// 活力每个x分钟恢复1点
		/// </summary>
		public const int CHARACTER_VIT_RESTORE_INTERVAL = 6;
		/// <summary>
		/// 精力每个x分钟恢复1点
		/// </summary>
		public const int CHARACTER_ENDURANCE_RESTORE_INTERVAL = 15;
		/// <summary>
		/// 行动力每个x分钟恢复1点
		/// </summary>
		public const int CHARACTER_ACTION_POWER_RESTORE_INTERVAL = 120;
		/// <summary>
		/// 免费获取活力次数
		/// </summary>
		public const int FREE_FETCH_VIT_PER = 50;
		public object vit_free_fetch_time_area;
	}
}
