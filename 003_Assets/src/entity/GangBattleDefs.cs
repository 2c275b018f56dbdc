/*
 * Collects gang battle settings: finals size, rewards for a win and a loss, chusai and juesai
 * intervals, the juesai start time, stage status codes and four city ids.
 */
namespace entity
{
	public class GangBattleDefs
	{
		public const int GANG_BATTLE_MAX_MUN_FOR_FINALS = 4;

		public const int GANG_BATTLE_JOIN_GANG_DAYS_FOR_BATTLE = 2880;

		public const int GANG_BATTLE_GANG_AWARDS_FOR_WIN = 10;

		public const int GANG_BATTLE_GANG_AWARDS_FOR_LOSE = 2;

		public const int chusai_interval = 3600;

		public const int chusai_notice_interval = 180;

		/// <summary>
		/// Written as an HH:mm:ss time of day, 21:00:00.
		/// </summary>
		public const string timestr_juesai_start = "21:00:00";

		public const int juesai_interval = 900;

		/// <summary>
		/// juesai_prepare_time 300 is a third of juesai_interval 900.
		/// </summary>
		public const int juesai_prepare_time = 300;

		public const int STATUS_BEFORE_BATTLE = 1;

		public const int STATUS_IN_CHUSAI = 2;

		public const int STATUS_BEFORE_FINALS_BATTLE = 3;

		public const int STATUS_IN_FINALS_BATTLE = 4;

		public const int GANG_BATTLE_CITY_NORTH = 1;

		public const int GANG_BATTLE_CITY_EAST = 2;

		public const int GANG_BATTLE_CITY_SOUTH = 3;

		public const int GANG_BATTLE_CITY_WEST = 4;

		public object rank_2_city;

		public object timestr_chusai;

		public object week_days_chusai;

		public object week_days_juesai;
	}
}
