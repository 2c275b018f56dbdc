namespace entity
{
	/// <summary>
	/// Defines voucher mall sort codes, show types, reserved item ids, store confirmation states,
	/// order states and rebate settings.
	/// </summary>
	public class VoucherMallDefs
	{
		/// <summary>
		/// Sort codes 0 to 4 follow one another, while SHENHE stands apart at 10. Code 0 is a named
		/// value here, so a field left at zero reads as NORMAL.
		/// </summary>
		public const int VOUCHER_MALL_SORT_NORMAL = 0;
		public const int VOUCHER_MALL_SORT_CARD = 1;
		public const int VOUCHER_MALL_SORT_REWARD_GOLD = 2;
		public const int VOUCHER_MALL_SORT_MAGIC_PEA = 3;
		public const int VOUCHER_MALL_SORT_NUSHEN_SHOP = 4;
		public const int VOUCHER_MALL_SORT_SHENHE = 10;
		public const int VOUCHER_MALL_SHOW_TYPE_NORMAL = 0;
		public const int VOUCHER_MALL_SHOW_TYPE_NO_SHENHE = 1;
		/// <summary>
		/// The card ids are 1 to 3. The other reserved ids are spaced at 500, 600, 700 and 800.
		/// </summary>
		public const int VOUCHER_MALL_ID_MONTH_CARD = 1;
		public const int VOUCHER_MALL_ID_LIFELONG_CARD = 2;
		public const int VOUCHER_MALL_ID_FUND_CARD = 3;
		public const int VOUCHER_MALL_ID_NUSHEN_SHOP = 500;
		public const int VOUCHER_MALL_ID_MAGIC_PEA = 600;
		public const int VOUCHER_MALL_ID_FIGHT_PASSPORT = 700;
		public const int VOUCHER_MALL_ID_FANLI = 800;
		public const int GOOGLE_CODE_STATE_NO_GOOGLE_CONFIRM_USE = 0;
		public const int GOOGLE_CODE_STATE_GOOGLE_CONFIRM_USEED = 1;
		/// <summary>
		/// The four order states run from 0 to 3. A zero-initialized field therefore starts as
		/// NO_REWARD.
		/// </summary>
		public const int ORDER_STATE_NO_REWARD = 0;
		public const int ORDER_STATE_REWARDING = 1;
		public const int ORDER_STATE_REWARDED = 2;
		public const int ORDER_STATE_CANNOT_REWARD = 3;
		public const int OTHER_FANXIAN_PERC_SHOUCH = 1;
		public const int OTHER_FANXIAN_PERC = 0;
		/// <summary>
		/// This is an ext reward id of 1. Do not swap it with VOUCHER_MALL_ID_FIGHT_PASSPORT, which
		/// is 700.
		/// </summary>
		public const int EXT_REWARD_ID_FIGHT_PASSPORT = 1;
	}
}
