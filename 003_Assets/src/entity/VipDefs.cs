/*
 * Defines VIP function ids, a top VIP level and a notice level as compile-time constants that
 * every caller shares. VIP_SRV_CONF and LEVEL_2_NEED_GOLD are different: they are instance fields
 * typed as object. Each VipDefs instance has its own copy, and each starts as null. Callers must
 * cast them to a concrete type before use.
 */
namespace entity
{
	public class VipDefs
	{
		/// <summary>
		/// Function ids run without gaps from 1 to 35. A new id added after 35 must not reuse a
		/// number that is already taken.
		/// </summary>
		public const int VIP_FUNC_ID_FREE_CHAT_TIMES = 1;
		public const int VIP_FUNC_ID_VIT_BUY_TIMES = 2;
		public const int VIP_FUNC_ID_ENDURANCE_BUY_TIMES = 3;
		public const int VIP_FUNC_ID_VIP_GIFT = 4;
		public const int VIP_FUNC_ID_BABEL_RAID = 5;
		public const int VIP_FUNC_ID_BUY_SUBLINE_TIMES = 6;
		public const int VIP_FUNC_ID_BUY_LONGBI_TIMES = 7;
		public const int VIP_FUNC_ID_STRONG_BOAJI_RADIX = 8;
		public const int VIP_FUNC_ID_GANG_DONATE_GOLD = 9;
		public const int VIP_FUNC_ID_GOLD_PIGEON = 10;
		public const int VIP_FUNC_ID_BOSS_GUWU = 11;
		public const int VIP_FUNC_ID_ARENA_CHLLAGE_TOP5 = 12;
		public const int VIP_FUNC_ID_CREATE_VIP_GANG = 13;
		public const int VIP_FUNC_ID_BUY_TITLE_PLACE = 14;
		public const int VIP_FUNC_ID_TEXIAO_GIFT = 15;
		public const int VIP_FUNC_ID_PET_JITAN_TIMES = 16;
		public const int VIP_FUNC_ID_TITLE = 17;
		public const int VIP_FUNC_ID_GANG_DONATE_GOLD_MIDDLE = 18;
		public const int VIP_FUNC_ID_GANG_DONATE_GOLD_HIGH = 19;
		public const int VIP_FUNC_ID_CHARM_SEND_GAOJI_ROSE = 20;
		public const int VIP_FUNC_ID_FRIEND_ADD_INITMACY_LEVEL2 = 21;
		public const int VIP_FUNC_ID_FRIEND_ADD_INITMACY_LEVLE3 = 22;
		public const int VIP_FUNC_ID_BABEL_TIMES = 23;
		public const int VIP_FUNC_ID_BUY_GLOBAL_ARENA = 24;
		public const int VIP_FUNC_ID_UNDER_CROFT_TIMES = 25;
		public const int VIP_FUNC_ID_ACTIVE_FUHUASHI_TIMES = 26;
		public const int VIP_FUNC_ID_GANGWAR_RAID_TIMES = 27;
		public const int VIP_FUNC_ID_GANGWAR_JOIN_TIMES = 28;
		public const int VIP_FUNC_ID_GANGWAR_BUYJOIN_TIMES = 29;
		public const int VIP_FUNC_ID_BUY_ACTION_POWER = 30;
		public const int VIP_FUNC_ID_GET_HEROIC_GODREWARD = 31;
		public const int VIP_FUNC_ID_HHJ_TOLLGATE_TIMES = 32;
		public const int VIP_FUNC_ID_MINERAL_WAR_XUANSHANG = 33;
		public const int VIP_FUNC_ID_SHENBING_SAVE = 34;
		public const int VIP_FUNC_ID_BUY_GENE_BX = 35;
		/// <summary>
		/// DESC_BEG 91 and DESC_END 99 mark a separate span above the function ids. Counted
		/// inclusively, it holds 99 - 91 + 1 = 9 values.
		/// </summary>
		public const int VIP_FUNC_ID_DESC_BEG = 91;
		public const int VIP_FUNC_ID_DESC_END = 99;
		/// <summary>
		/// 100 lies above both 1 to 35 and 91 to 99, so it cannot clash with either group.
		/// </summary>
		public const int VIP_FUNC_ID_VIP_UPGRADE = 100;
		public const int VIP_MAX_LEVEL = 12;
		/// <summary>
		/// 7 is below VIP_MAX_LEVEL 12, so this level falls inside the VIP level range.
		/// </summary>
		public const int NOTICE_VIP_LEVEL = 7;
		public object VIP_SRV_CONF;
		public object LEVEL_2_NEED_GOLD;
	}
}
