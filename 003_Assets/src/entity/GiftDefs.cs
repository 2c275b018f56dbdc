/*
 * Defines gift constants: sort ids 1 to 2, operation types 1 to 3 and two award types, where each
 * BEGIN and END equals the first and last value of its range.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class GiftDefs
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GiftDefs ()
		{
		}

		public const int GIFT_SORT_ID_BEGIN = 1;
		public const int GIFT_SORT_ID_OLD_PLAYER_BACK = 1;
		public const int GIFT_SORT_ID_NEW_ROLE_FIX_VOUCHER = 2;
		public const int GIFT_SORT_ID_END = 2;
		public const int GIFT_OP_TYPE_BEGIN = 1;
		public const int GIFT_OP_TYPE_GIFT_AWARD = 1;
		public const int GIFT_OP_TYPE_GIFT_CHANGE = 2;
		public const int GIFT_OP_TYPE_PROGRESS_AWARD = 3;
		public const int GIFT_OP_TYPE_END = 3;
		public const int GIFT_AWARD_TYPE_VOUCHER = 1;
		public const int GIFT_AWARD_TYPE_FREE = 2;
		public const int GIFT_FOR_EVER_CD = 252288000;
	}
}
