/*
 * Defines arena constants; SCORE_BASE, at 30, lies between SCORE_MIN at 10 and SCORE_MAX at 50,
 * and both radius values are 0.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GlobalArenaDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalArenaDefs ()
		{
		}

		public const int ARENA_MAP_ID = 2;
		public const int ARENA_CH_RANK_INIT = 1003;
		public const int ARENA_CH_DETAIL_UPDATE_INTERVAL = 600;
		public const int MIAOSHA_NEED_BEYOND_FC_PERC = 0;
		public const int RAND_REWARD_BAODI_TIMES = 500;
		public const int PK_NEED_ENDURANCE = 2;
		public const int PK_LOG_NUM = 30;
		public const int FINAL_WAR_PLAYER_NUM = 200;
		public const int SCORE_RADIUS = 0;
		public const int SCORE_BASE = 30;
		public const int DEL_SCORE_RADIUS = 0;
		public const int SCORE_MAX = 50;
		public const int SCORE_MIN = 10;
	}
}
