namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds one voucher mall configuration row. It shares many field names with VoucherMall and
	/// adds pre_id, income_intro_params, magic_pea_rewards, show_reward_multis, show_type and
	/// ext_reward_id. The array field and the Hashtable field stay null until assigned.
	/// </summary>
	public class VoucherMallBase
	{
		public int id;
		public int sort_id;
		public int card_id;
		public int order_by_weight;
		public int voucher_amount;
		public int voucher_amount_ios;
		public int voucher_amount_huawei;
		public int get_gold;
		public int reward_gold;
		public int reward_times;
		public int res_id;
		public int is_other;
		public int is_recommend;
		public int is_recommend_2;
		public int get_immediately;
		public int pre_id;
		public int buy_times;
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
		public string income_intro_params;
		public int bonus_times;
		/// <summary>
		/// This is an int[] rather than an ArrayList, so its elements are typed ints that need no
		/// cast.
		/// </summary>
		public int[] magic_pea_rewards;
		public Hashtable show_reward_multis;
		public int tj_rank;
		public int show_type;
		public int ext_reward_id;
		/// <summary>
		/// This field is an int here. VoucherMall declares a string field with the same name, so
		/// the two cannot be assigned to each other directly.
		/// </summary>
		public int googleplay_pricestr;
	}
}
