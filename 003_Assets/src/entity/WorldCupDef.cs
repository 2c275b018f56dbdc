namespace entity
{
	/// <summary>
	/// Defines values for the World Cup guessing feature. They cover open states, group and
	/// order-by ranges, bet limits, award types, a cooldown, list sizes and a display duration.
	/// </summary>
	public class WorldCupDef
	{
		/// <summary>
		/// The open states run from 0 to 3. A zero-initialized field therefore reads as NONE.
		/// </summary>
		public const int WORLDCUP_ACT_OPEN_STATUS_NONE = 0;
		public const int WORLDCUP_ACT_OPEN_STATUS_ING = 1;
		public const int WORLDCUP_ACT_OPEN_STATUS_DONE = 2;
		public const int WORLDCUP_ACT_OPEN_STATUS_HAS_RESULT = 3;
		public const int WORLDCUP_TEAM_GROUP_ID_MAX = 8;
		/// <summary>
		/// The range from 11 through 26 holds 26 - 11 + 1 = 16 values, which matches
		/// WORLDCUP_GUESS_FINAL_NUM.
		/// </summary>
		public const int WORLDCUP_FINAL_ORDER_BY_BEGIN = 11;
		public const int WORLDCUP_FINAL_ORDER_BY_END = 26;
		public const int WORLDCUP_BET_EQUIP_NUM_MAX = 9999;
		public const int WORLDCUP_BET_ALL_EQUIP_NUM = 10;
		public const int WORLDCUP_TEAM_GROUP_COUNTRY_LIMIT = 2;
		public const int WORLDCUP_BET_EQUIP_ID = 21011316;
		/// <summary>
		/// This shares the value 9999 with WORLDCUP_BET_EQUIP_NUM_MAX but stands for a country id.
		/// Keep the two as separate constants.
		/// </summary>
		public const int WORLDCUP_BET_DEFAULT_COUNTRY_ID = 9999;
		public const int WORLDCUP_GUESS_TEAM_NUM = 48;
		public const int WORLDCUP_GUESS_FINAL_NUM = 16;
		public const int WORLDCUP_AWARD_TYPE_GUESS_JOIN = 1;
		public const int WORLDCUP_AWARD_TYPE_GUESS_SUCC = 2;
		public const int WORLDCUP_AWARD_TYPE_PREDICT_CHAMPION = 3;
		public const int WORLDCUP_AWARD_TYPE_PREDICT_TEAM = 4;
		public const int WORLDCUP_AWARD_TYPE_PREDICT_JOIN = 5;
		public const int WORLDCUP_AWARD_CD = 3600;
		public const int WORLDCUP_GUESS_TOPLIST_NUM = 100;
		public const int WORLDCUP_SHOW_SECONDS = 259200;
	}
}
