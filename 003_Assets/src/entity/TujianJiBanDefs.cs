/*
 * Two sort-id codes, 1 and 2, for jiban groupings.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class TujianJiBanDefs
	{
		public const int TUJIAN_SORT_ID_GODDESS = 1;

		public const int TUJIAN_SORT_ID_DRAGON = 2;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TujianJiBanDefs()
		{
		}
	}
}
