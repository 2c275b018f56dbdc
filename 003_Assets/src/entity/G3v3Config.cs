/*
 * Holds 3v3 settings: game lengths, camp and member score totals, two transfer dots, daily and
 * income limits, and an honour value for a failed match.
 */
namespace entity
{
	public class G3v3Config
	{
		/// <summary>
		/// g3v3_game_time_long is ten times g3v3_lenth_each_game (1800 / 180).
		/// </summary>
		public const int g3v3_game_time_long = 1800;

		public const int g3v3_lenth_each_game = 180;

		public const int g3v3_camp_total_score = 100;

		public const int g3v3_total_killed_radius = 20;

		public const int g3v3_member_total_score = 100;

		public const int g3v3_camp_a_transfer_dot = 711004;

		public const int g3v3_camp_b_transfer_dot = 711005;

		public const int g3v3_max_point_day = 800;

		public const int g3v3_income_low_limit = 999;

		public const int g3v3_attack_limit = 5;

		public const int g3v3_harm_limit = 0;

		public const int honour_for_match_fail = 10;

		public object score_2_star;

		public object rewards;
	}
}
