/*
 * Defines toplist sort ids, per-list entry counts and fetch limits, plus untyped instance fields
 * for further list settings. Only toplist_num_conf holds a lookup; everything else is a constant
 * or an uninitialized field.
 */
using System.Collections;
using UnityEngine;

namespace entity
{
 	 public class ToplistDefs
	{
		/// <summary>
		/// Sort ids are neither in numeric order nor contiguous: 9 and 11 are unused, and 50 sits
		/// between 10 and 12.
		/// </summary>
		public const int TOPLIST_SORT_ID_KILL_FORCE = 1;
		public const int TOPLIST_SORT_ID_CH_FIGHT_CAPACITY = 2;
		public const int TOPLIST_SORT_ID_CH_LEVEL = 3;
		public const int TOPLIST_SORT_ID_PET = 4;
		public const int TOPLIST_SORT_ID_HORSE = 5;
		public const int TOPLIST_SORT_ID_BABEL = 6;
		public const int TOPLIST_SORT_ID_TOLLGATE_STAR = 7;		
		public const int TOPLIST_SORT_ID_FC_BIAOSHEN = 8;
		public const int TOPLIST_SORT_ID_KILL_PLAYER = 10;
        public const int TOPLIST_SORT_ID_GANG_BENFU	=	50;  //帮贡榜
        public const int TOPLIST_SORT_ID_NVSHENG = 12;  //女神复活榜
        public const int TOPLIST_SORT_ID_HORSE_SPEED_SCORE = 13; //坐骑速度积分榜
        public const int TOPLIST_SORT_ID_ACHIEVESTAMP = 14; //成就战力积分榜
        public const int TOPLIST_SORT_ID_VOUCHER = 30; //礼券榜（劈挂，祖玛)
        public const int TOPLIST_SORT_ID_VOUCHER_SHENBING = 31;  //礼券榜（通天)
        public const int TOPLIST_SORT_ID_GOLD_EGG = 32;			 //砸蛋榜
        public const int TOPLIST_SORT_ID_CONSUME = 33;			//消费榜
        public const int TOPLIST_SORT_ID_RED_GODD = 34;		//双旦活动红包榜
        public const int TOPLIST_SORT_ID_GANG_BENFU_FC	=	51;			//帮贡榜战力榜
        public const int TOPLIST_SORT_ID_HEROWAY_LOCAL = 52;	//本服英雄之路战力榜
        public const int TOPLIST_SORT_ID_CHRISTMAS_SNOWMAN = 53;	//堆雪球战力榜
        public const int TOPLIST_SORT_ID_HORSE_RACE = 54;	//赛马排行榜
        public const int TOPLIST_SORT_ID_MAKE_WINE = 55;//调制葡萄酒排行榜
        public const int TOPLIST_SORT_ID_GANG_BOSS = 56; //帮派世界boss对决排行榜
        public const int TOPLIST_SORT_ID_PENALTY = 57; //帮派点球争霸排行榜
        public const int TOPLIST_SORT_ID_ZHUSHEN_HUANGHUN = 101; //诸神皇冠
        public const int TOPLIST_SORT_ID_HEROWAY_PK	=	102;//英雄之路玩法战力榜
		public const int 	TOPLIST_SORT_ID_HEROWAY_PK_LAST = 103;//英雄之路上届荣耀榜
        public const int TOPLIST_SORT_ID_GIVE_FLOWER = 104;//鲜花
        public const int TOPLIST_SORT_ID_GODDESS_PARTY = 105;//女神舞会
        /// <summary>
        /// START and ALL_AREA_FC share 151, and the whole-server ids 151–154 lie between START and
        /// END.
        /// </summary>
        public const int TOPLIST_SORT_ID_ALL_AREA_START = 151;		//全服榜开始标志
		public const int TOPLIST_SORT_ID_ALL_AREA_FC = 151;						//全服战力榜
		public const int TOPLIST_SORT_ID_ALL_SCROE = 152;						//全服积分榜
		public const int TOPLIST_SORT_ID_ALL_VOUCHER = 153;						//全服礼券消费榜
		public const int TOPLIST_SORT_ID_ALL_CONSUME = 154;						//全服礼券消费表
		public const int TOPLIST_SORT_ID_ALL_AREA_END = 200;		//全服榜结束标志
		/// <summary>
		/// Maps a sort id, stored as a boxed int, to its list length. Sixteen ids have entries,
		/// mostly 100, with BABEL at 50, GANG_BENFU at 30 and PENALTY at 10. For an id with no
		/// entry, such as 30 or 151, the Hashtable indexer returns null, and casting that to int
		/// throws, so check for the key first. The table is static and writable, so any change is
		/// seen by every reader.
		/// </summary>
		public static Hashtable toplist_num_conf = new Hashtable(){
			{TOPLIST_SORT_ID_KILL_FORCE,  100},
			{TOPLIST_SORT_ID_CH_FIGHT_CAPACITY, 100},
			{TOPLIST_SORT_ID_CH_LEVEL, 100},
			{TOPLIST_SORT_ID_PET, 100},
			{TOPLIST_SORT_ID_HORSE, 100},
			{TOPLIST_SORT_ID_BABEL, 50},
			{TOPLIST_SORT_ID_TOLLGATE_STAR, 100},	
			{TOPLIST_SORT_ID_FC_BIAOSHEN, 100},
			{TOPLIST_SORT_ID_KILL_PLAYER, 100},
			{TOPLIST_SORT_ID_GANG_BENFU, 30},
			{TOPLIST_SORT_ID_NVSHENG, 100},
			{TOPLIST_SORT_ID_HORSE_SPEED_SCORE, 100},
			{TOPLIST_SORT_ID_ACHIEVESTAMP, 100},
			{TOPLIST_SORT_ID_PENALTY, 10},
			{TOPLIST_SORT_ID_GIVE_FLOWER, 100},
			{TOPLIST_SORT_ID_HORSE_RACE, 100},
		};

		public const int TOPLIST_NUM_FC_DB	= 1000; //战力榜在DB保留的数量
		/// <summary>
		/// The fetch cap of 1800 exceeds the 1000 kept per TOPLIST_NUM_FC_DB by 800.
		/// </summary>
		public const int TOPLIST_NUM_FC_DB_MAX_FETCH = 1800; 

		public object globalpk_toplist_sort_ids;

		/// <summary>
		/// Has the same value, 200, as ToplistCenterDef.TOPLIST_FC_MONSTERS_NUM, but the two are
		/// separate constants.
		/// </summary>
		public const int toplist_zhushen_num = 200; //诸神皇冠每个类型只能取200名
		
		public object toplist_no_reward_conf;
		
		public   object toplist_sort_ids;

		public object toplist_names;

		public object toplist_gen_time_list;

		public object toplist_common_ui_noshow;
	}
}
