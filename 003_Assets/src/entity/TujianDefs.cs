/*
 * Sort-id codes 1 through 7 for tujian categories; each value is distinct.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class TujianDefs
	{
		/// <summary>
		/// Codes start at 1, so 0 matches no category here.
		/// </summary>
		public const int SORT_ID_WING = 1;

		public const int SORT_ID_HORSE = 2;

		public const int SORT_ID_WUQI = 3;

		public const int SORT_ID_AVATA = 4;

		public const int SORT_ID_SHENBING = 5;

		public const int SORT_ID_HORSE_PIFU = 6;

		public const int SORT_ID_ZONGJI = 7;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TujianDefs()
		{
		}
	}
}
