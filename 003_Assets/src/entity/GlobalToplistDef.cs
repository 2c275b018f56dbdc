/*
 * Defines global toplist constants; the default old rank, 999, is far above the top size of 50, so
 * it never equals a rank inside that list.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GlobalToplistDef
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GlobalToplistDef ()
		{
		}

		public const int GLOBAL_TOPLIST_SERVER_TOP_NUM = 50;
		public const int GLOBAL_TOPLIST_OPEN_TIME_LIMIT_DAY = 2;
		public const int GLOBAL_TOPLIST_DEFAULT_OLDRANK = 999;
		public const int GLOBAL_TOPLIST_VOUCHER_DRAGEON_EXPIRE_DAY = 30;
	}
}
