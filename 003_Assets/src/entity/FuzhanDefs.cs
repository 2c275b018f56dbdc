/*
 * Defines message ids 1 to 11, prefixed PKB2B or B2PKB, along with timing, scoring and opening-day
 * constants.
 */
namespace entity
{
	public class FuzhanDefs
	{
		public const int PKB2B_UPLOAD_SCORE = 1;

		public const int B2PKB_UPLOAD_SCORE = 2;

		public const int PKB2B_FUZHAN_INFO = 3;

		public const int PKB2B_FUZHAN_REWARD = 4;

		public const int PKB2B_FUZHAN_UPDATE_SCORE = 5;

		public const int PKB2B_SYNC_HISTORY = 6;

		public const int PKB2B_SYNC_VS_INFO = 7;

		public const int PKB2B_SYNC_TIME_INFO = 8;

		public const int PKB2B_SYNC_TOPLIST = 9;

		public const int PKB2B_SYNC_VS_INFO_UPDATE = 10;

		public const int B2PKB_FUZHAN_HISTORY = 11;

		/// <summary>
		/// prepare_time 120 and war_time 600 add up to 720.
		/// </summary>
		public const int prepare_time = 120;

		public const int war_time = 600;

		public const int one_game_add = 1;

		/// <summary>
		/// one_game_add and one_game_score are the per-game increments, 1 and 1000.
		/// </summary>
		public const int one_game_score = 1000;

		public const int fuzhan_open_day = 45;

		public const int killed_drop = 0;

		public const int killed_get = 0;

		public object times_conf;

		public object times;

		public object guard_npcs;

		public object kuang_output;
	}
}
