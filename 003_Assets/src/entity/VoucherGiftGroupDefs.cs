/*
 * Defines gift group sort ids, award operation types, a cooldown value and award statuses 0 to 2.
 */
namespace entity
{
	public class VoucherGiftGroupDefs
	{
		/// <summary>
		/// BEGIN, DISCOUNTS and END are all 1. A range from BEGIN to END therefore holds only the
		/// discounts sort id.
		/// </summary>
		public const int VOUCHER_GIFT_GROUP_SORT_ID_BEGIN = 1;
		public const int VOUCHER_GIFT_GROUP_SORT_ID_DISCOUNTS = 1;
		public const int VOUCHER_GIFT_GROUP_SORT_ID_END = 1;
		public const int VOUCHER_GIFT_GROUP_AWARD_OP_TYPE_FREE = 1;
		public const int VOUCHER_GIFT_GROUP_AWARD_OP_TYPE_VOUCHER = 2;
		public const int VOUCHER_GIFT_GROUP_FOR_EVER_CD = 252288000;
		public const int VOUCHER_GIFT_GROUP_AWARD_STATUS_NONE = 0;
		public const int VOUCHER_GIFT_GROUP_AWARD_STATUS_WAIT = 1;
		public const int VOUCHER_GIFT_GROUP_AWARD_STATUS_DONE = 2;
	}
}
