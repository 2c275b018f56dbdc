/*
 * Holds gang constants: level and member caps, job codes, action type codes, timing values,
 * donation and skill settings, plus untyped config fields. Only vip_2_donate_GangExp gets a value
 * here, in the static constructor, which runs before the class is first used.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace entity
{
	public class GangDefs
	{
		public const int LEVEL_MAX = 300;

		public const int SILVER_NEED_FOR_CREATE = 200000;

		public const int MAX_MEMBER = 30;

		/// <summary>
		/// VIP gangs start at level 5 with up to 5 followers and 2 deputy masters; normal gangs
		/// start at level 1 with 3 and 1.
		/// </summary>
		public const int VIP_GANG_INIT_LEVEL = 5;

		public const int VIP_GANG_FOLLOWER_MAX = 5;

		public const int VIP_GANG_DEPUTY_MASTER_MAX = 2;

		public const int GANG_INIT_LEVEL = 1;

		public const int GANG_FOLLOWER_MAX = 3;

		public const int GANG_DEPUTY_MASTER_MAX = 1;

		/// <summary>
		/// Job codes run from 0 for a non-member to 5. JOB_MASTER_LOVER is 5, above JOB_MASTER at
		/// 4, so comparing by value puts it highest.
		/// </summary>
		public const int JOB_NON_MEMBER = 0;

		public const int JOB_MEMBER = 1;

		public const int JOB_FOLLOWER = 2;

		public const int JOB_DEPUTY_MASTER = 3;

		public const int JOB_MASTER = 4;

		public const int JOB_MASTER_LOVER = 5;

		public const int ACTION_TYPE_CANCEL_APPLY = 1;

		public const int ACTION_TYPE_ACCEPT_APPLY = 2;

		public const int ACTION_TYPE_KICT_OUT = 3;

		public const int ACTION_TYPE_ADD_NOTICE = 4;

		public const int ACTION_TYPE_OPPOINT_JOB = 5;

		public const int ACTION_TYPE_UPGRADE_LEVEL = 6;

		public const int ACTION_TYPE_UPGRADE_VIP = 7;

		public const int ACTION_TYPE_DONATE = 8;

		public const int ACTION_TYPE_MODIFY_DIRECT_JOIN = 9;

		public const int ACTION_TYPE_CHANGE_BADGE = 10;

		public const int ACTION_TYPE_TITLE_RENAME = 11;

		public const int SYNC_GANG_FIGHT_CAPACITY = 3600;

		public const int MAX_APPLY_NUM = 3;

		public const int MAX_GANG_APPLY_NUM = 100;

		public const int APPLY_EXPIRED_SEC = 86400;

		public const int JOIN_GANG_CD_SEC = 3600;

		public const int JOIN_GANG_CD_TIME = 1;

		/// <summary>
		/// 259200 is 3 times APPLY_EXPIRED_SEC (86400), and REPLACE_MASTER_APPLY_EXPIRE 43200 is
		/// half of 86400.
		/// </summary>
		public const int REPLACE_MASTER_CD_TIME = 259200;

		public const int REPLACE_MASTER_APPLY_EXPIRE = 43200;

		public const int GANG_TYPE_NORMAL = 0;

		public const int GANG_TYPE_VIP = 1;

		public const int SAVE_DATA_TYPE_GANG = 0;

		public const int SAVE_DATA_TYPE_MEMBER = 1;

		public const int BUILT_TYPE_FOR_GANG = 0;

		public const int BUILT_TYPE_FOR_MEMBER = 1;

		public const int GANG_STATUS_VALID = 1;

		public const int GANG_STATUS_INVALID = 0;

		public const int VIP_REWARD_LIMIT = 30;

		public const int GANG_SAVE_TO_DB_INTERVAL_SECOND = 2;

		public const int RANK_REFRESH_INTERVAL = 3600;

		/// <summary>
		/// Donation types are 0 for equipment and 1 for gold; the gold tiers 1 to 3 below are a
		/// separate code set.
		/// </summary>
		public const int DONATE_TYPE_EQUIP = 0;

		public const int DONATE_TYPE_GOLD = 1;

		public const int GOLD_NUM_PER_CONTRIBUTE = 10;

		public const int DONATE_EQUIP_PER_DAY_MAX = 9000;

		public const int skill_upgrade_increment = 50;

		public const int SKILL_LEVEL_MAX = 300;

		public const int SKILL_UPGRADE_RATIO = 1000;

		public const int SKILL_OPEN_LEVEL = 10;

		public const int GANG_DONATE_DOLD_TYPE_PRIMARY = 1;

		public const int GANG_DONATE_DOLD_TYPE_MIDDLE = 2;

		public const int GANG_DONATE_DOLD_TYPE_HIGH = 3;

		public const int GANG_DEFAULT_BADGE_ID = 7;

		public object skill_effect_ratio;

		public object vip_gang_reward;

		public object gang_type_config;

		public object upgrade_exp;

		public object action_power_config;

		public object gang_job_2_title;

		public static List<int> vip_2_donate_GangExp;

		public object skill_job_effect_ratio;

		public object gang_donate_counter;

		public object gang_donate_vip_func_id;

		public object gang_badge_for_rand;

		public object gang_totem_gang_job_counter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		static GangDefs()
		{
			// Thirteen entries, all 10, so only indexes 0 to 12 are valid; index 13 would throw
			// ArgumentOutOfRangeException.
			List<int> list = new List<int>
			{
				10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10
			};
			vip_2_donate_GangExp = list;
		}
	}
}
