/*
 * Defines gang storage constants: sizes, an expiry day count, reward types 1 to 3, log types 1 to
 * 5 and a log count.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GangStorageDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GangStorageDefs ()
		{
		}

		public const int GANG_STORAGE_SIZE = 150;
		public const int CH_STORAGE_MAX_SIXZE = 10;
		public const int GANG_STORAGE_EXP_DAYS = 3;
		/// <summary>
		/// Reward types and log types both use the numbers 1 to 3, so a value only has meaning
		/// together with the set it came from.
		/// </summary>
		public const int GANG_STORAGE_REWARD_TYPE_UNSALE = 1;
		public const int GANG_STORAGE_REWARD_TYPE_BUY = 2;
		public const int GANG_STORAGE_REWARD_TYPE_OUTTIME = 3;
		public const int GANG_STORAGE_TAX = 0;
		public const int GANG_STORAGE_LOG_SALE = 1;
		public const int GANG_STORAGE_LOG_UNSALE = 2;
		public const int GANG_STORAGE_LOG_CLEAR = 3;
		public const int GANG_STORAGE_LOG_BUY = 4;
		public const int GANG_STORAGE_LOG_TIMEOUT = 5;
		public const int GANG_STORAGE_LOG_NUM = 40;
		public const int GANG_STORAGE_PROF_PER_SIZE = 10;
	}
}
