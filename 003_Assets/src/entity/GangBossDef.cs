/*
 * Gang boss limits: a top-list size of 5, a 24 join-hour limit, and three cooldowns.
 */
namespace entity
{
	public class GangBossDef
	{
		public const int GANG_BOSS_TOPLIST_TOP_NUM = 5;

		public const int GANG_BOSS_JOIN_GANG_HOUR_LIMIT = 24;

		public const int GANG_BOSS_FINISH_TIME_CD = 259200;

		public const int GANG_BOSS_SHOW_CD = 28800;

		public const int GANG_BOSS_BATTLE_CD = 120;
	}
}
