/*
 * Holds the shared numeric rules for the item system: bag and storage sizes, equip-bar slot
 * numbers grouped into contiguous ranges, strengthening and jewel limits, and two lookup tables,
 * one keyed by slot number and one by jewel level. The slot constants are the keys of the slot
 * table built in the static constructor, and the range constants bound those same numbers. A slot
 * renumbered in one place must therefore still fall inside its range and stay unique among the
 * table keys. The other classes are plain field holders for one bag or storage cell and for the
 * counts of a whole bag or storage, with no behaviour of their own.
 */
using System.Collections;


namespace entity
{
    /// <summary>
    /// Almost every member is const or static, so most callers never create an instance. The static
    /// constructor fills both tables once, before the first access to either static field; reading
    /// a const does not trigger it.
    /// </summary>
    public class ChItemDefs{
		public const int    no_shen_shi_max_less_lev = 12;    //玩家不能佩戴比自己等级高出12级的生饰

		////////////////背包尺寸
		public const int    CH_PACKAGE_INIT_SIZE = 350;
		/// <summary>
		/// Only 150 of the 350 bag cells are shown at first, and the shown count can grow to 400,
		/// which is 50 more than the initial size.
		/// </summary>
		public const int    CH_PACKAGE_INIT_SIZE_SHOW = 150;
		public const int    CH_PACKAGE_SIZE_SHOW_MAX = 400;
		/// <summary>
		/// With a server bag size of 350, the client stops accepting placements beyond 350 + 100 =
		/// 450.
		/// </summary>
		public const int    CH_PACKAGE_SIZE_CLIENT_MAX_BEYOND = 100;   //超过服务器背包尺寸这个数目就提示不可以放置了


		//---CH_EQUIPBAR_BOX
		public const int    CH_EQUIPBAR_BOX_NUM_TOTAL = 1;   //总的装备栏数
		public const int    CH_EQUIPBAR_FREE_BOX_NUM = 1;   //免费开放的装备栏数目
		/// <summary>
		/// Equals EQUIPBAR_POS_NORMAL_EQUIP_MAX (28), the top of the normal slot range.
		/// </summary>
		public const int    CH_EQUIPBAR_BOX_SIZE = 28;   //装备栏格数

		//---CH_ITEMBAR_SPECIAL_BOX
		public const int    CH_ITEMBAR_SPECIAL_BOX_NUM_TOTAL = 1;
		public const int    CH_ITEMBAR_SPECIAL_BOX_SIZE = 1;

		////////////////仓库尺寸
		public const int    CH_STORAGE_INIT_SIZE = 150;
		public const int    CH_STORAGE_SIZE_MAX = 700;

		public const int    CH_DRAGON_EQUIP_EXP_2_SILVER = 50;
		/// <summary>
		/// Plain integer ratios; the PK value is twice the dragon value.
		/// </summary>
		public const int    CH_PK_EQUIP_EXP_2_SILVER = 100;


		///////////////////////定义装备格位置常量
		public const int EQUIPBAR_POS_WUQI      = 1;  //武器
		public const int EQUIPBAR_POS_XIANGLIAN = 2;  //项链
		public const int EQUIPBAR_POS_SHOUZHUO  = 3;  //手镯
		public const int EQUIPBAR_POS_JIEZHI    = 4;  //戒指
		public const int EQUIPBAR_POS_WUSHOU    = 5;  //护腕
		public const int EQUIPBAR_POS_TOUSHI    = 6;  //头饰
		public const int EQUIPBAR_POS_YIFU      = 7;  //衣服
		public const int EQUIPBAR_POS_YAODAI    = 8;  //腰带
		public const int EQUIPBAR_POS_HUTUI     = 9;  //护腿
		public const int EQUIPBAR_POS_XIEZI     = 10; //鞋子
		public const int EQUIPBAR_POS_AVATAR    = 11; //时装
		public const int EQUIPBAR_POS_QINGLV    = 12; //情侣戒指
		public const int EQUIPBAR_POS_MAGIC_RING= 13; //护身戒指
		public const int EQUIPBAR_POS_SHEN_BING = 14; //神兵
		public const int EQUIPBAR_POS_HUANWU    = 15; //幻武
		public const int EQUIPBAR_POS_ZONGJI    = 16; //宗师法典
		/// <summary>
		/// Character slots run 1 to 17 with no gaps, matching CH_EQUIPBAR_POS_BEGIN and
		/// CH_EQUIPBAR_POS_END; 18 is not used by any slot constant.
		/// </summary>
		public const int EQUIPBAR_POS_YUEQI    = 17; //乐器

		/// <summary>
		/// Horse slots 19-22 are bounded twice below, by HORSE_EQUIPBAR_POS_* and by
		/// EQUIPBAR_POS_NORMAL_EQUIP_HORSE_*.
		/// </summary>
		public const int EQUIPBAR_POS_HORSE1 = 19; //马匹1装备格位置编号
		public const int EQUIPBAR_POS_HORSE2 = 20; //马匹2装备格位置编号
		public const int EQUIPBAR_POS_HORSE3 = 21; //马匹3装备格位置编号
		public const int EQUIPBAR_POS_HORSE4 = 22; //马匹4装备格位置编号

		/// <summary>
		/// The six gem slots alternate main and secondary star across three states, so within 23-28
		/// an even number is always a secondary-star slot.
		/// </summary>
		public const int EQUIPBAR_POS_FIGHT_MSTAR  = 23;  //角色战斗状态下的主星宝石格位置编号,
		public const int EQUIPBAR_POS_FIGHT_SSTAR  = 24;  //角色战斗状态下的辅星宝石格位置编号,
		public const int EQUIPBAR_POS_HT_IN_MSTAR  = 25;  //角色 驯养状态(身上)下的主星宝石格位置编号,
		public const int EQUIPBAR_POS_HT_IN_SSTAR  = 26;  //角色 驯养状态(身上)下的辅星宝石格位置编号,
		public const int EQUIPBAR_POS_HT_OUT_MSTAR = 27;  //角色 驯养状态(远离身体)下的主星宝石格位置编号,
		public const int EQUIPBAR_POS_HT_OUT_SSTAR = 28;  //角色 驯养状态(远离身体)下的辅星宝石格位置编号,

		/// <summary>
		/// 29 is skipped, and the wing at 30 lies outside the normal 1-28 range.
		/// </summary>
		public const int EQUIPBAR_POS_WING = 30;  //翅膀
		/// <summary>
		/// The PK bounds reuse the numbers of the three PK slots, so BEG equals ANQI and END equals
		/// MOFASHI.
		/// </summary>
		public const int EQUIPBAR_POS_PK_BEG    = 31;  //PK装备格位置开始编号
		public const int EQUIPBAR_POS_PK_END    = 33;  //PK装备格位置结束编号
		public const int EQUIPBAR_POS_PK_ANQI   = 31;  //暗器
		public const int EQUIPBAR_POS_PK_ERZHUI = 32;  //二锥
		public const int EQUIPBAR_POS_PK_MOFASHI = 33;  //魔法石

		/// <summary>
		/// Pet gem slots form three blocks of six: fight 51-56, on-body tamed 57-62 and away tamed
		/// 63-68. Slot n of block b (0, 1 or 2) is 51 + 6*b + (n-1); for example, away slot 4 is 51
		/// + 12 + 3 = 66.
		/// </summary>
		public const int EQUIPBAR_POS_PET_FIGHT_1 = 51; //宠物上阵宝石格位置编号
		public const int EQUIPBAR_POS_PET_FIGHT_2 = 52; //宠物上阵宝石格位置编号
		public const int EQUIPBAR_POS_PET_FIGHT_3 = 53; //宠物上阵宝石格位置编号
		public const int EQUIPBAR_POS_PET_FIGHT_4 = 54; //宠物上阵宝石格位置编号
		public const int EQUIPBAR_POS_PET_FIGHT_5 = 55; //宠物上阵宝石格位置编号
		public const int EQUIPBAR_POS_PET_FIGHT_6 = 56; //宠物上阵宝石格位置编号

		public const int EQUIPBAR_POS_PET_IN_HT_1 = 57; //宠物 身上驯养状态宝石格位置编号1
		public const int EQUIPBAR_POS_PET_IN_HT_2 = 58; //宠物 身上驯养状态宝石格位置编号2
		public const int EQUIPBAR_POS_PET_IN_HT_3 = 59; //宠物 身上驯养状态宝石格位置编号3
		public const int EQUIPBAR_POS_PET_IN_HT_4 = 60; //宠物 身上驯养状态宝石格位置编号4
		public const int EQUIPBAR_POS_PET_IN_HT_5 = 61; //宠物 身上驯养状态宝石格位置编号5
		public const int EQUIPBAR_POS_PET_IN_HT_6 = 62; //宠物 身上驯养状态宝石格位置编号6

		public const int EQUIPBAR_POS_PET_OUT_HT_1 = 63; //宠物 远离的 驯养状态 宝石格位置编号1
		public const int EQUIPBAR_POS_PET_OUT_HT_2 = 64; //宠物 远离的 驯养状态 宝石格位置编号2
		public const int EQUIPBAR_POS_PET_OUT_HT_3 = 65; //宠物 远离的 驯养状态 宝石格位置编号3
		public const int EQUIPBAR_POS_PET_OUT_HT_4 = 66; //宠物 远离的 驯养状态 宝石格位置编号4
		public const int EQUIPBAR_POS_PET_OUT_HT_5 = 67; //宠物 远离的 驯养状态 宝石格位置编号5
		public const int EQUIPBAR_POS_PET_OUT_HT_6 = 68; //宠物 远离的 驯养状态 宝石格位置编号6

		////龙装备栏位置
		public const int EQUIPBAR_POS_DRAGON_BEG = 81;  //龙装备格开始编号
		/// <summary>
		/// The range 81-96 holds 16 slots.
		/// </summary>
		public const int EQUIPBAR_POS_DRAGON_END = 96;  //龙装备格结束编号

		/// <summary>
		/// For DRAGON_g_i the number is 81 + (g-1)*4 + (i-1); for 3_2 that gives 81 + 8 + 1 = 90.
		/// </summary>
		public const int EQUIPBAR_POS_DRAGON_1_1 = 81;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_1_2 = 82;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_1_3 = 83;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_1_4 = 84;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_2_1 = 85;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_2_2 = 86;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_2_3 = 87;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_2_4 = 88;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_3_1 = 89;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_3_2 = 90;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_3_3 = 91;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_3_4 = 92;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_4_1 = 93;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_4_2 = 94;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_4_3 = 95;  //龙装备格编号
		public const int EQUIPBAR_POS_DRAGON_4_4 = 96;  //龙装备格编号

		////角色装备栏开始结束编号
		public const int CH_EQUIPBAR_POS_BEGIN = 1;  //角色装备格开始编号
		/// <summary>
		/// EQUIPBAR_POS_NORMAL_EQUIP_MAX_OPENED takes this value.
		/// </summary>
		public const int CH_EQUIPBAR_POS_END  = 17;  //角色装备格结束编号

		////宠物装备格开始结束编号
		public const int PET_EQUIPBAR_POS_BEGIN = 0;
		/// <summary>
		/// Both bounds are 0, so the range holds only 0, which no slot constant here uses; the pet
		/// gem slots are bounded by PET_BW_* instead.
		/// </summary>
		public const int PET_EQUIPBAR_POS_END  = 0;

		////坐骑装备格开始结束编号
		public const int HORSE_EQUIPBAR_POS_BEGIN = 19;  //坐骑装备格开始编号
		public const int HORSE_EQUIPBAR_POS_END  = 22;  //结束编号

		/// <summary>
		/// These cover the same 19-22 span as HORSE_EQUIPBAR_POS_*, but they are separate
		/// constants, so changing one pair does not move the other.
		/// </summary>
		public   const int EQUIPBAR_POS_NORMAL_EQUIP_HORSE_START = 19;  //马类编号 开始
		public   const int EQUIPBAR_POS_NORMAL_EQUIP_HORSE_END   = 22;  //马类编号 结束

		////宝石装备格开始结束编号
		public const int TSTAR_EQUIPBAR_POS_BEGIN = 23;  //宝石装备格开始编号
		/// <summary>
		/// These bound the six star-gem slot constants above.
		/// </summary>
		public const int TSTAR_EQUIPBAR_POS_END  = 28;  //宝石装备格结束编号

		////宠物宝石装备格开始结束编号
		public const int PET_BW_EQUIPBAR_POS_BEGIN = 51;
		/// <summary>
		/// Spans all three pet gem blocks, 18 slots in all.
		/// </summary>
		public const int PET_BW_EQUIPBAR_POS_END  = 68;


		////正常装备格有效范围编号
		public const int EQUIPBAR_POS_NORMAL_EQUIP_MIN = 1; //最小开始编号
		/// <summary>
		/// The range 1-28 covers character, horse and gem slots together, including the unused 18.
		/// It excludes the wing, PK, pet and dragon slots.
		/// </summary>
		public   const int EQUIPBAR_POS_NORMAL_EQUIP_MAX = 28;  //最大结束编号

		/// <summary>
		/// Resolves to 17, so slots 18-28 lie inside the normal range but above the opened maximum.
		/// </summary>
		public   const int EQUIPBAR_POS_NORMAL_EQUIP_MAX_OPENED = CH_EQUIPBAR_POS_END;//服务器上需要对应

		/// <summary>
		/// Its value of 10 equals EQUIPBAR_FULL_STRONG_LEV_NUM, but the two are independent
		/// constants.
		/// </summary>
		public   const int EQUIPBAR_POS_NORMAL_EQUIP_MAX_STRONG = 10;//服务器上需要对应  最大可强化装备数目
        /// <summary>
        /// Location codes 0-5 are consecutive. Package is 0, which is also the default of an int
        /// field, so an unset location reads as the package.
        /// </summary>
        public   const int EQUIP_IN_ITEM_TYPE_PACKAGE   = 0 ;//装备的存储位置
        public   const int EQUIP_IN_ITEM_TYPE_EQUIPBAR  = 1 ;
        public   const int EQUIP_IN_ITEM_TYPE_PETBAR    = 2 ;
        public   const int EQUIP_IN_ITEM_TYPE_HORSEBAR  = 3 ;
        public   const int EQUIP_IN_ITEM_TYPE_STORAGE   = 4  ;
        public   const int EQUIP_IN_ITEM_TYPE_SPECIAL = 5;  //特殊格子

		public const int EQUIP_STRONG_ID_OWN    = 0;   //当前能力ID
		public const int EQUIP_STRONG_ID_STRONG = 1;   //强化能力
		public const int EQUIP_STRONG_ID_PUNCH  = 2;   //打造能力
		public const int EQUIP_STRONG_ID_EMBED  = 3;   //镶嵌能力
		public const int EQUIP_STRONG_ID_JINGLIAN = 4; //精炼能力

		public const int EQUIP_ADDI_EFFECT_SORT_ID_STRONG = 0; //物品的附加效果
		public const int EQUIP_ADDI_EFFECT_SORT_ID_AVATAR = 1; //物品附加的时装效果

		//打造宝石孔部分
		public const int EQUIP_ITEM_OPEN_HOLE_MAX = 3;
		/// <summary>
		/// The open-hole cap of 3 is half the total hole cap of 6.
		/// </summary>
		public const int EQUIP_ITEM_HOLE_MAX = 6; //最大拥有打眼数(宝石镶嵌)

		public const int EQUIPBAR_FULL_STRONG_LEV_NUM = 10;//装备全满强化等级的数目
		/// <summary>
		/// Derived as 10 * 2 = 20. Changing EQUIPBAR_FULL_STRONG_LEV_NUM moves both this value and
		/// EQUIPBAR_FULL_JEWEL_NUM.
		/// </summary>
		public const int MAX_LIMIT_JEWEL_LEV_THEORY = EQUIPBAR_FULL_STRONG_LEV_NUM * 2;

		public const int MIXTURE_JEWEL_MAX_LEV = 9;//能合成的最大宝石级别
		public const int JEWEL_MIXTURE_MAX_NUM = 9999;//一个宝石合成的最大数目

		/// <summary>
		/// Derived as 10 * 3 = 30.
		/// </summary>
		public const int EQUIPBAR_FULL_JEWEL_NUM = EQUIPBAR_FULL_STRONG_LEV_NUM * 3;//宝石全部镶满数目
		public const int EQUIP_SPLIT_DAILY_NUM = 10;//每天拆装备的数目

		/// <summary>
		/// 20,000,000 fits in an int, but multiplying it by 108 or more exceeds int.MaxValue
		/// (2,147,483,647) and overflows.
		/// </summary>
		public const int UPGRADE_SHENGSHI_NEED_SILVER = 20000000;//升级神饰消耗银币数目

		////宝石祝福属性的基本常量
		public const int JEWEL_BLESS_MIN_JEWEL_LEV = 6;
		/// <summary>
		/// Bless applies from jewel level 6 to bless level 12. The minimum of 6 equals the smallest
		/// key in jewel_lev2max_less_lev.
		/// </summary>
		public const int JEWEL_BLESS_MAX_LEV = 12;

		/// <summary>
		/// An instance field typed object: the 2 is boxed, must be cast back to int before
		/// arithmetic, and can only be read through a ChItemDefs instance.
		/// </summary>
		public object strong_baoji_multi_proba = 2;//强化暴击机率的倍数

		/// <summary>
		/// Instance initializers run on every construction, so each new ChItemDefs repeats these
		/// calls. Both fields pass the same argument, 13500.
		/// </summary>
		public object equipsort_2_equipbar_pos = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13500);
		public object equip_init_punch_rand = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13500);

        /// <summary>
        /// Public, static and not readonly, so any code can replace or edit these tables, and every
        /// reader sees the change.
        /// </summary>
        public static System.Collections.Hashtable order_by2jewel_bless_effect_type;
        public static System.Collections.Hashtable jewel_lev2max_less_lev;

        /// <summary>
        /// Runs once, before the first use of a static field. Hashtable initializers call Add,
        /// which throws on a duplicate key. Such a throw here leaves the whole type unusable,
        /// failing with TypeInitializationException.
        /// </summary>
        static ChItemDefs(){
			// Holds one entry per slot constant: 17 character, 4 horse, 6 gem, the wing, 3 PK, 18
			// pet and 16 dragon, 65 in all. Each value comes from the call with argument 13454 or
			// 13486. In every pet block the first three slots take 13486 and the last three 13454;
			// in every dragon group the first and last slots take 13454 and the middle two 13486.
			// Keys are boxed ints, so a lookup with a long key finds nothing and the indexer
			// returns null.
			order_by2jewel_bless_effect_type = new System.Collections.Hashtable(){
				{ EQUIPBAR_POS_WUQI,         JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_XIANGLIAN,    JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_SHOUZHUO,     JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_JIEZHI,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_WUSHOU,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_TOUSHI,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_YIFU,         JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_YAODAI,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HUTUI,        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_XIEZI,        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_AVATAR,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_QINGLV,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_MAGIC_RING,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_SHEN_BING,    JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_HUANWU,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_ZONGJI,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_YUEQI,        JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },

				{ EQUIPBAR_POS_HORSE1,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HORSE2,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HORSE3,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HORSE4,       JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },

				{ EQUIPBAR_POS_FIGHT_MSTAR,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_FIGHT_SSTAR,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HT_IN_MSTAR,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HT_IN_SSTAR,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HT_OUT_MSTAR, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_HT_OUT_SSTAR, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },

				{ EQUIPBAR_POS_WING,         JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PK_ANQI,      JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PK_ERZHUI,    JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PK_MOFASHI,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },

				{ EQUIPBAR_POS_PET_FIGHT_1,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_FIGHT_2,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_FIGHT_3,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_FIGHT_4,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PET_FIGHT_5,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PET_FIGHT_6,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },

				{ EQUIPBAR_POS_PET_IN_HT_1,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_IN_HT_2,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_IN_HT_3,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_IN_HT_4,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PET_IN_HT_5,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PET_IN_HT_6,  JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },

				{ EQUIPBAR_POS_PET_OUT_HT_1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_OUT_HT_2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_OUT_HT_3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_PET_OUT_HT_4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PET_OUT_HT_5, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_PET_OUT_HT_6, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },

				{ EQUIPBAR_POS_DRAGON_1_1,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_1_2,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_1_3,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_1_4,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_2_1,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_2_2,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_2_3,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_2_4,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_3_1,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_3_2,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_3_3,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_3_4,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_4_1,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) },
				{ EQUIPBAR_POS_DRAGON_4_2,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_4_3,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13486) },
				{ EQUIPBAR_POS_DRAGON_4_4,   JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13454) }
			};

			// Maps jewel levels 6-10 to 3 * (level - 5), giving 3, 6, 9, 12 and 15. The 15 for
			// level 10 is taken from EQUIPBAR_POS_HUANWU, so renumbering that slot changes this
			// entry. Levels outside 6-10, such as 11 or 12, have no key and return null.
			jewel_lev2max_less_lev = new System.Collections.Hashtable(){
				{ 6, 3 },

				{ 7, 6 },

				{ 8, 9 },

				{ 10, EQUIPBAR_POS_HUANWU },

				{ 9,12 }
			};
		}
    }



	//内存中的每一个背包格内容
    public class ChItemPackage
    {
        public int  order_by      ;//格子中的位置
        public int  equip_id      ;
        public int  ch_equip_id   ;
        public int  stack_num     ;//道具的数目
		/// <summary>
		/// This is a long count separate from the int stack_num; nothing here keeps the two equal.
		/// </summary>
		public long stack_num2;
        public int max_stack_num;
        public bool is_new = false; //是否是新物品，如果是需要NEW图标
		public bool is_storage = false; //是否是仓库的物品
    }

    //ChItemPackage 列表
    public class ChItemPackages
    {
        /// <summary>
        /// size counts the items and size_show the displayed cells; both start at 0.
        /// </summary>
        public int size = 0;//物品数
        public int size_show = 0;//物品显示格数
		/// <summary>
		/// These four counters are plain ints starting at 0, with no logic attached in this class.
		/// </summary>
		public int avatar_recalc = 0;
		public int lovers_recalc = 0;
		public int huanwu_recalc = 0;
		public int zongji_recalc = 0;

    }

    //内存中的每一个仓库格内容
    public class ChItemStorage
    {
        /// <summary>
        /// Has the same cell fields as ChItemPackage, without stack_num2, is_new or is_storage.
        /// </summary>
        public int order_by;//格子中的位置
        public int equip_id;
        public int ch_equip_id;
        public int stack_num;//道具的数目
        public int max_stack_num;
    }

    //ChItemStorage 列表
    public class ChItemStorages 
    {
        /// <summary>
        /// Holds only a count. It has no explicit initializer, but as an int field it still starts
        /// at 0.
        /// </summary>
        public int size;
    }
}
