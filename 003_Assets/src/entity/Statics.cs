/*
 * Gathers shared integer id codes as constants, grouped by kind: object statuses, protections,
 * factions, money types, CSV id types, PK server and game types, other game types and curl keys.
 * Callers compare their own int fields against these names, so a value only means something within
 * its group, and the same number appears in several groups. Every member is static except one
 * instance field at the end.
 */
using System.Security.Cryptography;
using UnityEngine;

namespace entity
{
	/*
	 * 静态变量类
	 */
	public class Statics
	{
        // aoi object status id ==> 状态ID
        public const int AOI_OBJECT_STATUS_ID_IDLE = 0;            		// 闲置状态
        /// <summary>
        /// AOI status ids run 0 to 19 without gaps; they are numbered apart from the game object
        /// statuses below, so dead is 4 here but 3 there, and converting between the two sets needs
        /// an explicit mapping, not the raw number.
        /// </summary>
        public const int AOI_OBJECT_STATUS_ID_MOVING = 1;            	// 移动
        public const int AOI_OBJECT_STATUS_ID_JUMP = 2;            		// 跳跃
        public const int AOI_OBJECT_STATUS_ID_FIGHTING = 3;        		// 战斗
        public const int AOI_OBJECT_STATUS_ID_DEAD = 4;            		// 死亡
        public const int AOI_OBJECT_STATUS_ID_FOLLOW = 5;            	// 跟随
        public const int AOI_OBJECT_STATUS_ID_AUTO_FIGHT = 6;            	// 自动战斗
        public const int AOI_OBJECT_STATUS_ID_COLLECT = 7;            		// 采集
		public const int AOI_OBJECT_STATUS_ID_XIULIAN = 8;					// 修炼
		public const int AOI_OBJECT_STATUS_ID_FREEZE = 9;					// 冰冻
		public const int AOI_OBJECT_STATUS_ID_SIT = 10;						// 传送打坐
		public const int AOI_OBJECT_STATUS_ID_AUTO_PLAY = 11;				// 自动吃教主的饭
		public const int AOI_OBJECT_STATUS_ID_START_OCCUPY_FLAG = 12;		// 开始占据据点
		public const int AOI_OBJECT_STATUS_ID_FINI_OCCUPY_FLAG = 13;		// 全部占据据点
		public const int AOI_OBJECT_STATUS_ID_FOR_HOMING = 14;				// 过程中:神殿传送中
		/// <summary>
		/// PRE_DEAD (15) is numbered after DEAD (4), so the numeric order of these ids does not
		/// follow the order of the states, and a range check such as status &lt; DEAD does not
		/// capture it.
		/// </summary>
		public const int AOI_OBJECT_STATUS_ID_PRE_DEAD = 15;      			// 濒死状态
		public const int AOI_OBJECT_STATUS_ID_FISHING = 16;      			// 钓鱼状态
		public const int AOI_OBJECT_STATUS_ID_DEAD_FOREVER = 17;      		// 永久性死亡,在aoi中把自己删掉
		public const int AOI_OBJECT_STATUS_ID_AI_PREPARE = 18;      		// AI准备
		public const int AOI_OBJECT_STATUS_ID_AI_PLAYING = 19;      		// AI中


        // GameObject status id ==> 状态ID
        public const int GAME_OBJECT_STATUS_ID_IDLE = 0; 				// 闲置状态
        /// <summary>
        /// Game object status ids run 0 to 9; fighting is 1 here while the AOI fighting status is
        /// 3.
        /// </summary>
        public const int GAME_OBJECT_STATUS_ID_FIGHTING = 1;			// 战斗状态
        public const int GAME_OBJECT_STATUS_ID_PRE_DEAD = 2;         	// 濒死状态
        public const int GAME_OBJECT_STATUS_ID_DEAD = 3;				// 死亡状态
        public const int GAME_OBJECT_STATUS_ID_COLLECT = 4;				// 采集状态
        public const int GAME_OBJECT_STATUS_ID_XIULIAN = 5;				// 修炼状态
        public const int GAME_OBJECT_STATUS_ID_FISHING = 6;             // 钓鱼状态
        public const int GAME_OBJECT_STATUS_ID_SIT = 7;             	// 坐下(和教主坐一起)
		public const int GAME_OBJECT_STATUS_ID_AI_PREPARE = 8;			// AI准备阶段(吃教主饭时)
		public const int GAME_OBJECT_STATUS_ID_AI_PLAYING = 9;			// AI播放中
		/// <summary>
		/// Protection kinds restart at 1, so PROTECT_ENTER_SCENE has the same value as
		/// GAME_OBJECT_STATUS_ID_FIGHTING, and only the field holding the value tells which meaning
		/// applies.
		/// </summary>
		public const int GAME_OBJECT_PROTECT_ENTER_SCENE = 1;			// 出生保护
		public const int GAME_OBJECT_PROTECT_RELIVE = 2;				// 复活时保护

        // 一些默认值
        public const int DEFAULT_ZHENYING_NEUTRAL = 0;               	// 中立
        /// <summary>
        /// Named faction ids run 0 to 9, with neutral at 0, the value an unassigned int field
        /// already holds.
        /// </summary>
        public const int DEFAULT_ZHENYING_PLAYER = 1;                	// 玩家
        public const int DEFAULT_ZHENYING_PLAYER_2 = 2;                	// 玩家2 场景11用到
        public const int DEFAULT_ZHENYING_TRAP = 3;                		// 陷阱
		public const int DEFAULT_ZHENYING_BEAST = 4;					// 宠物阵营
		public const int DEFAULT_ZHENYING_GUARD_NPC = 5;				// 禁卫军NPC
		public const int DEFAULT_ZHENYING_MONSTER = 6;					// 副本怪物阵营
		public const int DEFAULT_ZHENYING_SHOU = 7;						// 守卫方
		public const int DEFAULT_ZHENYING_GONG = 8;						// 攻击方
		public const int DEFAULT_ZHENYING_GUANZHAN = 9;					// 观战阵营
		/// <summary>
		/// After the named camps end at 9, ids 10 through 100 have no name here.
		/// </summary>
		public const int DEFAULT_ZHENYING_MAX = 100;					// 最大阵营，大于这个值都算玩家
		
		// 银币
		public const int MONEY_TYPE_ID_FOR_GOLD = 1;    // 金币
        /// <summary>
        /// Money type ids run 1 to 11; none is 0, so an unset money type field matches no name.
        /// </summary>
        public const int MONEY_TYPE_ID_FOR_VOUCHER = 2; // 礼券
        public const int MONEY_TYPE_ID_FOR_SILVER = 3;  // 银币	客户端先放着，因为其它系统已经在用到它了
        public const int MONEY_TYPE_ID_FOR_CONTRIBUTE = 4; // 贡献度
		public const int MONEY_TYPE_ID_FOR_HONOUR = 5; // pk币
		public const int MONEY_TYPE_ID_FOR_INVITE_SCORE = 6; // 被邀请积分
		public const int MONEY_TYPE_ID_FOR_VIT = 7; // 活力值
		public const int MONEY_TYPE_ID_FOR_ENDURANCE = 8; // 耐力值 
		public const int MONEY_TYPE_ID_FOR_SHOUHUN = 9;	// 兽魂
		public const int MONEY_TYPE_ID_FOR_DRAGONHARD = 10;	// 勇者币
		public const int MONEY_TYPE_ID_FOR_KUANGLAN = 11;	// keng 矿
		
		/// <summary>
		/// CSV id type codes run 1 to 3 and, like the money types, leave 0 unnamed.
		/// </summary>
		public const int CSV_ID_TYPE_PET = 1;   //	宠物
        public const int CSV_ID_TYPE_GODDESS = 2;   //	女神
        public const int CSV_ID_TYPE_EQUIP_ZB = 3;  // 装备

        // pk module
        public const int PK_SERVER_TYPE_ID_VOICE_CHAT = 1;
        public const int PK_SERVER_TYPE_ID_FOR_GAME = 2; // 游戏
        public const int PK_SERVER_TYPE_ID_FOR_CENTER = 3;
        public const int PK_SERVER_TYPE_ID_FORWARD = 3;	// 跳转到
        public const int PK_SERVER_TYPE_ID_ALL_PK = 5;

        /// <summary>
        /// PK game type ids 1 to 25 run without gaps.
        /// </summary>
        public const int PK_GAME_TYPE_ID_SUBLINE = 1;           // 支线战斗
		public const int PK_GAME_TYPE_ID_3V3 = 2;				// 3v3
		public const int PK_GAME_TYPE_ID_TIANMO = 3;			// 天魔战
		public const int PK_GAME_TYPE_ID_OUTDOOR_BOSS = 4;      // 野外Boss
		public const int PK_GAME_TYPE_ID_LINWEI = 5;            // 临微
		public const int PK_GAME_TYPE_ID_DAOJJ = 6;             // 刀剑决
		public const int PK_GAME_TYPE_ID_GANG_BATTLE = 7;       // 帮战
		public const int PK_GAME_TYPE_ID_GANG_BATTLE_CHUSAI = 8;// 帮战初赛
		public const int PK_GAME_TYPE_ID_FINALWAR = 9;          // 女神决战
		public const int PK_GAME_TYPE_ID_ZHUSHEN = 10;           // 竞选女神
		public const int PK_GAME_TYPE_ID_SUBLINE_EMENG = 11;    //支线恶梦战斗
		public const int PK_GAME_TYPE_ID_SHENGCUN = 12;    //生存岛战斗
		public const int PK_GAME_TYPE_ID_PIGEON = 13;    //退治鸽子战斗
		public const int PK_GAME_TYPE_ID_LOVER_TEMPLE = 14;    //情侣寺庙战斗
		public const int PK_GAME_TYPE_ID_GANGWAR = 15;    //攻城战
		public const int PK_GAME_TYPE_ID_BEST_TEAM = 16;    //争夺最强战队
		public const int PK_GAME_TYPE_ID_HERO_WAY = 17;    //战猎之路
		public const int PK_GAME_TYPE_ID_SHENYU_WAR = 18;    //圣域战争
		public const int PK_GAME_TYPE_ID_SHENYUAN = 19;    //神域之争
		public const int PK_GAME_TYPE_ID_SHENBEI = 20;      // 神北
		public const int PK_GAME_TYPE_ID_DIANJIANG = 21;    // 点将台
		public const int PK_GAME_TYPE_ID_JUNBEI = 22;    // 军备竞赛

		public const int PK_GAME_TYPE_ID_GODDESS_PARTY = 23;    // 女神盛会
		public const int PK_GAME_TYPE_ID_FUZHAN = 24;    // 复战

        public const int PK_GAME_TYPE_ID_OUTDOOR_ALL = 25;  // 全部野外战斗
		/// <summary>
		/// Numbering jumps from 25 to 49 here; ids 49 through 59 are consecutive and 26 to 48 are
		/// unnamed.
		/// </summary>
		public const int PK_GAME_TYPE_ID_OUTDOOR_BOSS_NOTICD = 49;	// 外网 全部boss战
        public const int PK_GAME_TYPE_ID_REWARD_SHAIZI = 50;     // 抽奖
        public const int PK_GAME_TYPE_ID_DROP_ITEM_PICKUP = 51;	// 掉落物品拾取
        public const int PK_GAME_TYPE_ID_REWARD_HONGBAO = 52;	// 抢红包
	  	public const int PK_GAME_TYPE_ID_OUTDOOR_BOSS_RWD = 53;     // boss奖励
		public const int PK_GAME_TYPE_ID_FRIENDS_JOIN_ACT = 54;     // 好友参与活动
		public const int PK_GAME_TYPE_ID_OUTDOOR_BOSS_MAX_HARM_RWD = 55; // boss伤害值奖励
		public const int PK_GAME_TYPE_ID_OUTDOOR_JB_RWD = 56; // 截宝
		public const int PK_GAME_TYPE_ID_ZHUSHEN_TOP_REWARD = 57; // 女神竞选奖励
		public const int PK_GAME_TYPE_ID_GANGWAR_REWARD = 58; // 攻城战奖励
		public const int PK_GAME_TYPE_ID_MINERAL_WARA = 59; // 矿战

        /// <summary>
        /// Game type ids start at 101, above the highest PK game type id of 59, so one int field
        /// can carry either kind without the two ranges overlapping.
        /// </summary>
        public const int GAME_TYPE_ID_ARENA = 101;		// 竞技场
        public const int GAME_TYPE_ID_DUOBAO = 102;		// 夺宝
        public const int GAME_TYPE_ID_ZHUPU = 103;		// 助谱
        public const int GAME_TYPE_ID_2V2 = 104;		// 二对二
		public const int GAME_TYPE_ID_GOLLGATE = 105;	// 挑战关卡
		public const int GAME_TYPE_ID_BABEL = 106; // 巴别塔
		public const int GAME_TYPE_ID_GANG_DRAGON = 107; // 帮会金矿赌博
		public const int GAME_TYPE_ID_CONI_DOZER = 108; // 铜钱推倒
		public const int GAME_TYPE_ID_GANG_BATTLE = 109; //帮会战
		public const int GAME_TYPE_ID_WEDDING = 110; //求婚
		public const int GAME_TYPE_ID_DAILY_TASK = 111; //每日任务
		public const int GAME_TYPE_ID_HHJ_TOLLGATE = 112; // 无尽寒海
		public const int GAME_TYPE_ID_DAMAOXIAN = 113; // 大冒险
		public const int GAME_TYPE_ID_DRAGON_TRAIN = 114; //火车传奇
		public const int GAME_TYPE_ID_ZHANBU = 115; //占卜
		public const int GAME_TYPE_ID_HORSE_RACE = 116; //赛马
		public const int GAME_TYPE_ID_GANG_BOSS = 117; //帮会金矿暴动


 
        // curl key 配置的打包验证
        public const int CURL_KEY_ACTIVATION_CODE_USE = 1;
        public const int CURL_KEY_CHAT_FILTER_WORDS = 2;

		/// <summary>
		/// A string constant, unlike the int ids around it; its text is fixed when the code is
		/// built and is read through Statics.GOOGLE_GIFT_CODE_KEY.
		/// </summary>
		public const string GOOGLE_GIFT_CODE_KEY = "GIFT_CODE_KEY_PLACEHOLDER";

		/// <summary>
		/// pk_mapping is the only instance member: every constant above is read through the class
		/// name, while this field needs a Statics instance and holds null until something assigns
		/// it.
		/// </summary>
		public object pk_mapping;
	}
}
