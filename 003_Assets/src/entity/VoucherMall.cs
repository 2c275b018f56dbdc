namespace entity
{
	/// <summary>
	/// Holds one voucher mall item. It covers the prices for each platform, gold amounts, buy and
	/// reward counts, display flags, and store product ids for several app stores. Strings start as
	/// null and ints start at zero, because there is no constructor.
	/// </summary>
	public class VoucherMall
	{
		public int id;
		public int sort_id;
		public int card_id;
		public int order_by_weight;
		public int voucher_amount;
		public int voucher_amount_ios;
		public int voucher_amount_huawei;
		public int get_gold;
		/// <summary>
		/// The counts here are named en_reward_times and en_buy_times. VoucherMallBase names its
		/// counts reward_times and buy_times, so copying values between the two types needs an
		/// explicit mapping.
		/// </summary>
		public int en_reward_times;
		public int reward_gold;
		public int res_id;
		public int is_other;
		public int en_buy_times;
		public string google_play_id;
		public string lenovo_itemid;
		public string coolpad_itemid;
		public string appstore_itemid;
		public string quickios_itemid;
		public string onestoreapp_itemid;
		public string other_google_play_id;
		public string other_appstore_itemid;
		public string title;
		public string intro;
		public string tips;
		public int is_recommend;
		public int is_recommend_2;
		public int get_immediately;
		public int bonus_times;
		public int tj_rank;
		/// <summary>
		/// This field is a string here. The field of the same name in VoucherMallBase is an int.
		/// </summary>
		public string googleplay_pricestr;
	}
}
