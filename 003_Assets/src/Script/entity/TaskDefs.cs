// 任务

namespace entity
{
	/// <summary>
	/// Holds only integer constants and no state or behaviour; as C# const fields, their values are
	/// copied into any calling code at compile time, so code in other assemblies keeps the old
	/// value until it is rebuilt.
	/// </summary>
	public class TaskDefs
	{
		/// <summary>
		/// Fixed at 10 per level; the type itself does no enforcement, so any limit comes from the
		/// code that reads this value.
		/// </summary>
		public const int ACCEPTABLE_CACHE_PER_LEVEL = 10;	// 缓存数量

		/// <summary>
		/// Task sort codes run 1 to 3 with no zero value, so a zero read from data matches none of
		/// them.
		/// </summary>
		public const int TASK_SORT_MAIN_LINE = 1;			// 主线
		public const int TASK_SORT_SUB_LINE = 2;			// 支线
		public const int TASK_SORT_LOOP = 3; 				// 环形

		/// <summary>
		/// Zero is a real accept type here, so a default-initialised int reads as the system
		/// auto-accept case rather than as unset.
		/// </summary>
		public const int TASK_ACCEPT_TYPE_FOR_SYSTEM = 0;	// 系统自动接取
		public const int TASK_ACCEPT_TYPE_FOR_NPC = 1;		// NPC接取

		/// <summary>
		/// The two check types, 1 and 2, share the same special task types listed below and differ
		/// only in whether the check decides completion or tests data against a condition.
		/// </summary>
		public const int TASK_SPECAIL_CHECK_TYPE_DONE = 1;  // 特殊任务：用做判断是完成时
		public const int TASK_SPECAIL_CHECK_TYPE_DO = 2;	// 特殊任务：用做检查数据是否满足条件

		/// <summary>
		/// The four player status values are distinct powers of two (1, 2, 4, 8), so each occupies
		/// its own bit and statuses can be tested with a bitwise AND against a mask.
		/// </summary>
		public const int CH_TASK_STATUS_ACCEPT = 1;			// 玩家任务状态:已接取
		public const int CH_TASK_STATUS_FINISHED = 2;		// 玩家任务状态:已完成
		public const int CH_TASK_STATUS_DELIVERED = 4;		// 玩家任务状态:已交付
		public const int CH_TASK_STATUS_GIVE_UP = 8;		// 玩家任务状态:已放弃

		/// <summary>
		/// Written as the literal 12, which equals DELIVERED | GIVE_UP (4 | 8), so it must be
		/// edited by hand if either of those values changes; for example status 4 &amp; 12 = 4 is
		/// non-zero and counts as acceptable, while status 1 &amp; 12 = 0 does not.
		/// </summary>
		public const int CH_TASK_STATUS_ACCEPTABLE = 12;	// 玩家任务状态:可接取(已交付 已放弃)
		/// <summary>
		/// Evaluates to 1 | 2 = 3; together with the acceptable mask 12 it covers all four status
		/// bits (3 | 12 = 15) with no overlap (3 &amp; 12 = 0), so each single status falls into
		/// exactly one of the two masks.
		/// </summary>
		public const int CH_TASK_STATUS_NO_ACCEPTABLE = CH_TASK_STATUS_ACCEPT | CH_TASK_STATUS_FINISHED;	// 玩家任务状态:不可接取(已接取 已完成)

		// 爱情神殿训练场类型
		public const int LOVE_TEMPLE_SORT_ID_MONSTER = 1; 					// 击败怪物
		/// <summary>
		/// Training-ground sort ids continue the contiguous range 1 to 4.
		/// </summary>
		public const int LOVE_TEMPLE_SORT_ID_CAIJI = 2;						// 情意采集
		public const int LOVE_TEMPLE_SORT_ID_WABAO = 3;						// 娃娃活动
		public const int LOVE_TEMPLE_SORT_ID_FIND_MEMBER = 4;				// 寻找成员

		// 任务机制类型
		public const int DST_SORT_TOLLGATE = 1;   		// 通关
		public const int DST_SORT_GUIDE = 2;      		// 移动到指定点
		public const int DST_SORT_NPC_DIALOG = 3; 		// 跟NPC对话
		public const int DST_SORT_SPECIAL = 4; 			// 特殊任务
		public const int DST_SORT_KILL_MONSTER = 5;		// 杀怪
		public const int DST_SORT_COLLECT_EQUIP = 6;	// 采集道具
		/// <summary>
		/// Per its note this code is paired with the special mechanism (4) rather than used alone.
		/// </summary>
		public const int DST_SORT_TIMES_REDUCE = 7;		// 完成重复任务(与特殊任务组合使用)
		public const int DST_SORT_ENTRY_SCENE = 8;		// 进入指定场景
		public const int DST_SORT_JOIN_PK_ACTIVE = 9;	// 参加战斗类活动
		public const int DST_SORT_JOIN_PK_SUB_SCTIVE = 10;	// 参加战斗类支线活动
		
		// 特殊任务类型
		public const int TASK_SPECIAL_TYPE_DUOBAO = 101;        // 是否夺到宝物
		public const int TASK_SPECIAL_TYPE_GANG_GIVE = 102;     // 帮会贡献度
		
		// 特殊任务类型
		public const int TASK_SPECIAL_TYPE_PET_XUILIAN = 104;		// 魔宠修炼
		public const int TASK_SPECIAL_TYPE_PET_UPGRADE = 105; 		// 魔宠升级
		public const int TASK_SPECIAL_TYPE_BAOWU_UPGRADE = 106;		// 宝物升级
		public const int TASK_SPECIAL_TYPE_HORSE_UPGRADE = 107; 	// 坐骑升级
		public const int TASK_SPECIAL_TYPE_SHOUHUN_BUY = 108;		// 兽魂购买
		public const int TASK_SPECIAL_TYPE_ARENA = 109; 			// 竞技场				
		public const int TASK_SPECIAL_TYPE_TOLLGATE_SUC = 110; 		// 挑战关卡	
		public const int TASK_SPECIAL_TYPE_GODDESS_KISS = 111; 		// 女神之吻
		public const int TASK_SPECIAL_TYPE_SLAVE_BIANCHI = 112; 	// 使用鞭笞
		public const int TASK_SPECIAL_TYPE_ZADAN = 113; 			// 砸蛋		
		public const int TASK_SPECAIL_TYPE_EQUIP_STRONG = 114;		// 最低强化等级装备 挂饰
		public const int TASK_SPECAIL_TYPE_TIANMO = 115;			// 天魔战
		public const int TASK_SPECIAL_TYPE_LINWEI_SUC = 116;		// 临微	
		public const int TASK_SPECIAL_TYPE_STRONG_PLACE= 117;		// 强化位置
		public const int TASK_SPECIAL_TYPE_CHAT = 118; 				// 世界喊话
		public const int TASK_SPECIAL_TYPE_PET_XINAJI = 120;		// 灵魂洗练
		public const int TASK_SPECIAL_TYPE_PET_HUANHUA = 121;		// 魔宠幻化
		public const int TASK_SPECIAL_TYPE_BUY_JITAN_CHIPS = 122;	// 神宠行动获得祭坛筹码
		public const int TASK_SPECIAL_TYPE_PET_PACK_BW = 123; 		// 魔宠装备宝物栏
		public const int TASK_SPECIAL_TYPE_OPEN_BAOXIANG = 124; 	// 开启宝箱
		public const int TASK_SPECIAL_TYPE_DAIYLY_TASK = 125; 		// 每日任务评级
		public const int TASK_SPECIAL_TYPE_PET_JICHEN = 126; 		// 魔宠寄存
		public const int TASK_SPECIAL_TYPE_CATCH_SLAVE = 127;		// 使用奴隶卡抓奴隶
		public const int TASK_SPECIAL_TYPE_BS_XIANGQIAN = 128;		// 镶嵌宝石
		public const int TASK_SPECIAL_TYPE_EQUIP_XILIAN = 129;		// 装备属性洗练 
		public const int TASK_SPECIAL_TYPE_PET_YUANZHUO = 130;      // 魔宠元卓
		public const int TASK_SPECIAL_TYPE_TOLLGATE_LINAZHAN = 131; // 临安战 任务id
		// 魔宠－神铸
		public const int TASK_SPECIAL_TYPE_JINGLIAN = 132; 			// 魔宠 装备神铸完成一次消耗临微币
		public const int TASK_SPECAIL_TYPE_2V2 = 133;				// 双人竞技场战斗

		public const int TASK_SPECIAL_TYPE_SHOP = 134;   				// 商城购买物品
		public const int TASK_SPECIAL_TYPE_BABEL = 135;				// 巴别塔活动
		public const int TASK_SPECIAL_TYPE_COIN_DOZER = 136;  		// 铜钱推倒
		public const int TASK_SPECIAL_TYPE_GANG_DRAGON = 137;  		// 帮会金矿圣龙
		public const int TASK_SPECIAL_TYPE_OUTDOOR_KILL_MONSTER = 138;  // 野外杀怪


		public const int TASK_SPECAIL_TYPE_VIT_LINGQU = 139;		//激活今日奇遇
		public const int TASK_SPECIAL_TYPE_BUY_VIT = 140;			// 购买活力值
		public const int TASK_SPECIAL_TYPE_BUY_ENDURANCE = 141;		// 购买耐力值
		public const int TASK_SPECIAL_TYPE_CONSUME_GOLD = 142;		// 消费金币
		public const int TASK_SPECIAL_TYPE_RECHARGE = 143;			// 充值
		public const int TASK_SPECIAL_TYPE_MONTH_CARD = 144;		// 月卡用户领取奖励
		public const int TASK_SPECIAL_TYPE_DAOJIANJUE = 145;		// 关卡名
		public const int TASK_SPECIAL_TYPE_HERO = 146;				// 挑战关卡名
		public const int TASK_SPECIAL_TYPE_MINERAL_WAR_LUEDUO = 147;	// 矿战掠夺 
		public const int TASK_SPECIAL_TYPE_GANG_WAR = 148;			// 帮会攻城战
		public const int TASK_SPECIAL_TYPE_FUDAN = 149;				// 完成复旦启示录 
		public const int TASK_SPECIAL_TYPE_DAHANGHAI = 150;			// 完成大航海之路 

		// 终极任务(挂机暂时不用)
		public const int TASK_SPECAIL_TYPE_FIN_ZB = 150;				// 获得橙装
		/// <summary>
		/// The final-task codes continue upward through 173 in steps of one.
		/// </summary>
		public const int TASK_SPECIAL_TYPE_FIN_PET_FT = 151;		// 宠物师品阶
		public const int TASK_SPECIAL_TYPE_FIN_HORSE = 152;			// 坐骑等级
		public const int TASK_SPECIAL_TYPE_FIN_TARGET = 153;		// 王者征途
		public const int TASK_SPECIAL_TYPE_FIN_PET_HT_N = 154;		// 合体魔宠数量
		public const int TASK_SPECIAL_TYPE_FIN_PET_HT_W = 155;		// 合体魔宠外形
		public const int TASK_SPECIAL_TYPE_FIN_STRONG_2_X = 156;	// 强化等级
		public const int TASK_SPECIAL_TYPE_FIN_FC_2_X = 157;		// 战力
		public const int TASK_SPECIAL_TYPE_FIN_ZSL_2_X = 158;		// 战沙力
		public const int TASK_SPECIAL_TYPE_FIN_PET_2_XJ = 159;		// 魔宠星级
		public const int TASK_SPECIAL_TYPE_FIN_PET_HH_2_XJ = 160;	// 研磨星级
		public const int TASK_SPECIAL_TYPE_FIN_JINLIAN_2_XJ = 161;	// 神铸品阶
		public const int TASK_SPECIAL_TYPE_FIN_GODDESS_TH_2_XJ = 162;// 恋人等级
		public const int TASK_SPECIAL_TYPE_FIN_BW_2_XJ = 163;		// 宝物品阶
		public const int TASK_SPECIAL_TYPE_FIN_ENTRY_GANG = 164;	// 加入帮会
		public const int TASK_SPECIAL_TYPE_FIN_PACK_XJ_BS = 165;	// 背包宝石品阶
		public const int TASK_SPECIAL_TYPE_FIN_SIGN = 166;			// 签名
		public const int TASK_SPECIAL_TYPE_FIN_QISHI = 167;			// 奇士
		public const int TASK_SPECIAL_TYPE_FIN_ZADAN = 168;			// 砸蛋
		public const int TASK_SPECIAL_TYPE_FIN_CONT_JITAN = 169;	// 连续进入祭坛
		public const int TASK_SPECIAL_TYPE_FIN_PACK_BW = 170;		// 背包宝物品阶
		public const int TASK_SPECIAL_TYPE_FIN_STAR = 171;			// 假星品阶
		public const int TASK_SPECAIL_TYPE_FIN_PIHU = 172;			// 皮胡
		public const int TASK_SPECAIL_TYPE_FIN_TOLLGATE_TM_OVER = 173;			// 挑战关卡通关一次天魔塔




		// 每日任务评分对应的奖励(分)
		public const int DAILY_TASK_REWARD_SCORE_1 = 40;
		public const int DAILY_TASK_REWARD_SCORE_2 = 80;
		public const int DAILY_TASK_REWARD_SCORE_3 = 120;
		public const int DAILY_TASK_REWARD_SCORE_4 = 150;
		/// <summary>
		/// Unlike the small sort and type codes above, this is a seven-digit task id, so it belongs
		/// in comparisons against a task's id rather than its sort or special type.
		/// </summary>
		public const int TASK_ID_DRESS_EQUIP	= 1000301;			// 穿戴装备

	}
}
