namespace entity
{
	/// <summary>
	/// Defines the wedding feature's values as small runs of integers. They cover send amounts,
	/// order and process states, types with their scenes, card states, entry levels, cost kinds,
	/// red flags and fixed item ids. Most of these runs start at 1, so 0 has no named meaning in
	/// them.
	/// </summary>
	public class WeddingDefs
	{
		public const int WED_SEND_SILVER_COUNT = 10000;
		public const int WED_SEND_VOUCHGOLD_COUNT = 10;
		public const int WED_ORDER_STATUS_FREE = 1;
		public const int WED_ORDER_STATUS_ORDERED = 2;
		public const int WED_TYPE_COMM = 1;
		public const int WED_TYPE_GOOD = 2;
		public const int WED_TYPE_SUPER = 3;
		public const int WED_OPT_TYPE_ACCEPT = 1;
		public const int WED_OPT_TYPE_REFUSE = 2;
		public const int WED_OPT_TYPE_NOT_ALLOW = 3;
		public const int WED_OPT_TYPE_NONEED_VERIFY = 4;
		/// <summary>
		/// The six process steps are numbered 1 to 6, from PREPARE to OVER, in the order listed.
		/// </summary>
		public const int WED_PROCESS_TYPE_PREPARE = 1;
		public const int WED_PROCESS_TYPE_BEGIN = 2;
		public const int WED_PROCESS_TYPE_LIYI = 3;
		public const int WED_PROCESS_TYPE_ROB_BALL = 4;
		public const int WED_PROCESS_TYPE_AFTERLIYI = 5;
		public const int WED_PROCESS_TYPE_OVER = 6;
		public const int WED_SEND_GIFT_STATUS_NOTSEND = 1;
		public const int WED_SEND_GIFT_STATUS_HASSEND = 2;
		/// <summary>
		/// The three scene ids are consecutive and follow the order of types 1 to 3. Each one
		/// equals 60007 plus its type, so COMMON is 60007 + 1 = 60008.
		/// </summary>
		public const int WED_SCENE_COMMON = 60008;
		public const int WED_SCENE_GOOD = 60009;
		public const int WED_SCENE_SUPER = 60010;
		public const int WED_TOTAL_CARD_NUM = 40;
		/// <summary>
		/// Card states start at 0. A zero-initialized int therefore already reads as NOTGET.
		/// </summary>
		public const int WED_CARD_NOTGET = 0;
		public const int WED_CARD_HASGET = 1;
		public const int WED_CARD_HASREAD = 2;
		public const int WED_SCENE_OPT_FIREWORKDS = 1;
		public const int WED_SCENE_OPT_TOAST = 2;
		public const int WED_SCENE_OPT_TOAST_BACK = 3;
		public const int WED_NEED_COMPARE_MONEY = 1;
		/// <summary>
		/// The entry levels run from 0 (CANNOT_IN) to 3 (OWNER_IN).
		/// </summary>
		public const int WED_CANNOT_IN = 0;
		public const int WED_NOINVITECARD_IN = 1;
		public const int WED_HASINVITECARD_IN = 2;
		public const int WED_OWNER_IN = 3;
		public const int WED_APP_TIMES = 1;
		public const int WED_ALLOW_NOCARD_NUM = 10;
		/// <summary>
		/// The cost kinds use 0 and 1. They do not share the 1-based numbering of the type group.
		/// </summary>
		public const int WED_COST_COMMON_GOLD = 0;
		public const int WED_COST_VOUCH_GOLD = 1;
		public const int WED_REDFLAG_MASTER_APP = 1;
		public const int WED_REDFLAG_INVITE_CARD = 2;
		public const int WED_ITEMID_ORDER_CARD = 21010338;
		/// <summary>
		/// The cloth item ids are not consecutive, so a cloth id cannot be computed from a wedding
		/// type.
		/// </summary>
		public const int WED_ITEMID_COMMON_CLOTH = 10130003;
		public const int WED_ITEMID_GOOD_CLOTH = 10130009;
		public const int WED_ITEMID_SUPPER_CLOTH = 10130010;
		/// <summary>
		/// The ring item ids run consecutively from 10110002 to 10110005.
		/// </summary>
		public const int WED_WDRING_SILVER = 10110002;
		public const int WED_WDRING_BAIJING = 10110003;
		public const int WED_WDRING_BAOSHI = 10110004;
		public const int WED_WDRING_ZHUANSHI = 10110005;
	}
}
