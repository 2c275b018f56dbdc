/*
 * Collects title constants: show and hide flags, the sort ids that group titles by source,
 * active-count limits, and fixed title ids tied to rankings. All are compile-time constants and
 * nothing here checks or links them, so each relation noted below holds by value alone.
 */
using UnityEngine;

namespace entity
{
	public class TitleDefs
	{
		/// <summary>
		/// TITLE_IS_SHOW and TITLE_IS_ACTIVE share the value 1, so a bare 1 does not tell which
		/// meaning a field carries.
		/// </summary>
		public const int TITLE_IS_SHOW	=	1;
		public const int TITLE_IS_HIDE	=	0;

		public const int TITLE_IS_ACTIVE	=	1;

		public const int MAX_SHOW_TITLE_NUM	=	1;

		/// <summary>
		/// Sort ids run 1 through 27 without gaps, then jump to 100; ids 18 and 19 are spelled with
		/// TTILE and must be referenced that way.
		/// </summary>
		public const int TITLE_SORT_ID_FOR_TARGET = 1;					//目标
		public const int TITLE_SORT_ID_FOR_VIP = 2;						//vip
		public const int TITLE_SORT_ID_FOR_ARENA = 3;					//角斗场
		public const int TITLE_SORT_ID_FOR_GANG_BATTLE = 4;				//帮派大乱斗
		public const int TITLE_SORT_ID_FOR_TOPLIST_ZHASHALI = 5;		//杀气榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_ZHANLI = 6;			//战力榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_LEVEL = 7;			//等级榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_PET = 8;				//宠物榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_HORSE = 9;			//坐骑榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_FLOWER = 10;			//赠花榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_BIAOSHENG = 11;		//标绳榜
		public const int TITLE_SORT_ID_FOR_TOPLIST_KILLER = 12;			//杀戮榜(猎杀者)
		public const int TITLE_SORT_ID_FOR_NS_TOPLIST = 13;				//女神赛
		public const int TITLE_SORT_ID_FOR_FINALWAR = 14;				//世界战 
		public const int TITLE_SORT_ID_FOR_LOVER = 15;					//情侣系统
		public const int TITLE_SORT_ID_FOR_ALL_TOPLIST_ZHANLI = 16;		//全服榜-战力
		public const int TITLE_SORT_ID_FOR_ALL_TOPLIST_BEST_TEAM = 17;	//全服榜-阵容
		public const int TTILE_SORT_ID_HEROWAY_WEEK = 18;				//英雄之路-周冠军
		public const int TTILE_SORT_ID_HEROWAY_SAIJI = 19;				//英雄之路-赛季冠军

		public const int TITLE_SORT_ID_FOR_TOPLIST_ACHIEVE = 20;        //成就榜活力榜

		public const int TITLE_SORT_ID_FOR_SYZB = 21;					//双英争霸
		public const int TITLE_SORT_ID_TUTENG_JIN = 22;					//兔腾金榜
		public const int TITLE_SORT_ID_TUTENG_YIN = 23;					//菟腾银兔
		public const int TITLE_SORT_ID_TUTENG_TONG = 24;				//兔腾铜兔
		public const int TITLE_SORT_ID_TUTENG_TIE = 25;					//兔腾铁兔
		public const int TITLE_SORT_ID_WORLDCUP_GUESS_TOPLIST = 26; 	//世界杯竞猜榜
		public const int TITLE_SORT_ID_FOR_FUZHAN_FC_TOPLIST = 27;
		public const int TITLE_SORT_ID_FOR_NOT_MUTEX = 100;

		/// <summary>
		/// Both the default and the non-VIP active limits are 1, the same as MAX_SHOW_TITLE_NUM.
		/// </summary>
		public const int DAFAULT_ACTIVE_NUM = 1;
		public const int MAX_ACTIVE_NUM_FOR_NOT_VIP = 1;
		#region 固定称号类
		/// <summary>
		/// For most ids in this region, the value divided by 100 gives the sort id whose name
		/// matches. For example, 301/100 = 3 for arena, 2601/100 = 26 for the world cup guess list,
		/// and 1606/100 = 16. The horse race ids 10047 and 10048 do not follow this pattern.
		/// </summary>
		public const int TITLE_ID_FOR_ARENA_RANK1 = 301;
		public const int TITLE_ID_FOR_ARENA_RANK2 = 302;
		public const int TITLE_ID_FOR_GANG_BATTLE_GANG_MASTER = 401;
		public const int TITLE_ID_FOR_GANG_BATTLE_GANG_MEMBER = 402;
		public const int TITLE_ID_FOR_ZHANSHALI_TOP1 = 501;
		public const int TITLE_ID_FOR_ZHANSHALI_TOP2_10 = 502;
        public const int TITLE_ID_FOR_ACHIEVESTAMP_TOP1 = 2001;      //成就战力榜第1名
        public const int TITLE_ID_FOR_ACHIEVESTAMP_TOP2_10 = 2002;  //成就战力榜第2-10名
        public const int TITLE_ID_FOR_TOPLIST_CENTER_FC1 = 1601;//全服榜(劈挂/祖玛)战力第1名
        public const int TITLE_ID_FOR_TOPLIST_CENTER_FC2 = 1602;//全服榜(劈挂/祖玛)战力第2名
        public const int TITLE_ID_FOR_TOPLIST_CENTER_FC1_50 = 1603;//全服榜(劈挂/祖玛)战力第1-50名
        public const int TITLE_ID_FOR_TOPLIST_CENTER_FC51_100 = 1604;//全服榜(劈挂/祖玛)战力第51-100名
        public const int TITLE_ID_FOR_TOPLIST_CENTER_FC101_150 = 1605;//全服榜(劈挂/祖玛)战力第101-150名
        public const int TITLE_ID_FOR_TOPLIST_CENTER_FC151_200 = 1606;//全服榜(劈挂/祖玛)战力第151-200名

        public const int TITLE_ID_FOR_WORLDCUP_GUESS_TOPLIST_TOP1 = 2601;//世界杯竞猜榜第1名
        public const int TITLE_ID_FOR_WORLDCUP_GUESS_TOPLIST_TOP2_3 = 2602;// 2-3
        public const int TITLE_ID_FOR_WORLDCUP_GUESS_TOPLIST_TOP4_10 = 2603;// 4-10
        //赛马神駒封号称号 
        public const int TITLE_ID_FOR_HORSE_RACE_TOP1 = 10047;//全服长安赛马最高积分第1名
        public const int TITLE_ID_FOR_HORSE_RACE_TOP2_10 = 10048; //全服长安赛马最高积分第2-10名
		/// <summary>
		/// Despite the SORT_ID prefix, these hold title ids. The inclusive range 2701–2703 covers
		/// exactly the three titles below, so adding a title past 2703 also requires moving END.
		/// </summary>
		public const int TITLE_SORT_ID_FOR_FUZHAN_BEG = 2701;  //复战3V3封号称号ID起始值
		public const int TITLE_SORT_ID_FOR_FUZHAN_END = 2703;// 复战3V3封号称号ID结束值
		public const int TITLE_SORT_ID_FOR_FUZHAN_1 = 2701;		// 复战3V3封号称号1
		public const int TITLE_SORT_ID_FOR_FUZHAN_2 = 2702;		// 复战3V3封号称号2
		public const int TITLE_SORT_ID_FOR_FUZHAN_3 = 2703;		// 复战3V3封号称号3
		#endregion
	}
}
