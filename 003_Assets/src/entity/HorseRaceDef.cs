/*
 * Horse race settings: horse counts, a state range of 1 to 4, daily time window strings, durations
 * and an odds scale.
 */
namespace entity
{
	public class HorseRaceDef
	{
		public const int HORSE_RACE_SILVER_UNIT = 1000;
		public const int HORSE_RACE_HORSE_NUM = 4;
		public const int HORSE_RACE_HORSE_HISTORY_NUM = 10;
		public const int HORSE_RACE_HORSE_TAB_NUM = 12;
		/// <summary>
		/// STATE_BEGIN and STATE_END bound the range; LOW is 1 and BEST is 4, so each bound
		/// coincides with a named state.
		/// </summary>
		public const int HORSE_RACE_STATE_BEGIN = 1;
		public const int HORSE_RACE_STATE_LOW = 1;
		public const int HORSE_RACE_STATE_MID = 2;
		public const int HORSE_RACE_STATE_GOOD = 3;
		public const int HORSE_RACE_STATE_BEST = 4;
		public const int HORSE_RACE_STATE_END = 4;
		public const int HORSE_RACE_TOPLIST_NUM = 100;
		public const string HORSE_RACE_TIME_BEGIN = "12:00:00";
		public const string HORSE_RACE_TIME_END = "20:00:00";
		/// <summary>
		/// The SECONDS suffix marks the game and next-game spans; START_GAME 3300 plus the 300
		/// betting window before start totals 3600.
		/// </summary>
		public const int HORSE_RACE_TIME_START_GAME = 3300;
		public const int HORSE_RACE_CAN_BET_BEFORE_GAME_START = 300;
		public const int HORSE_RACE_TIME_GAME_SECONDS = 120;
		public const int HORSE_RACE_TIME_NEXT_GAME_SECONDS = 180;
		public const int HORSE_RACE_ODDS_EXPAND = 100;
		/// <summary>
		/// These two config fields are instance fields typed object, unlike the constants above.
		/// </summary>
		public object score_rank_odds_config;
		public object state_config;
	}
}
