/*
 * Constants for tollgates: daily count, raid cooldown, vit costs, first chapter ids, stats-state
 * codes, and BX timing and probability base.
 */
using UnityEngine;

namespace entity
{
    public class TollgateDefs
	{
		public const int TOLLGATE_PER_TODAY_TIMES	=	5;

		public const int TOLLGATE_RAID_CD_SEC	= 3600; 

		public const int TOLLGATE_CONSUME_VIT = 5;
		public const int TOLLGATE_CONSUME_VIT_BOSS = 10;

		public const int CHAPTER_ID_FIRST	=	301;
		public const int CHAPTER_ID_SECOND = 302;


		public const int FINISH_GOTO_MCITY_CH_LEVEL = 41;

		public const int TOLLGATE_STATS_STATE_ENTRY = 0;
		/// <summary>
		/// ENTRY and LOADER_FIN share 0, so a stored 0 cannot tell them apart.
		/// </summary>
		public const int TOLLGATE_STATS_STATE_LOADER_FIN = 0;
		public const int TOLLGATE_STATS_STATE_FAIL = 1;
		public const int TOLLGATE_STATS_STATE_PASS_NO_REWARD = 2;
		public const int TOLLGATE_STATS_STATE_PASS_REWARED = 3;
		public const int TOLLGATE_STATS_STATE_MIAOSHA = 4;

		public const int TOLLGATE_BX_EXPIRE_TIME = 18000;
		/// <summary>
		/// A proba of 500 over this base gives 500/100000 = 0.5%.
		/// </summary>
		public const int TOLLGATE_BX_PROBA_RADIX = 100000;

	}
}
