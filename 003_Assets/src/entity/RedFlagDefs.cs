/*
 * Declares integer red flag IDs listed out of numeric order, covering 1 through 13, 101 through
 * 106, and also 201 and 301.
 */
namespace entity{
	public class RedFlagDefs{
		public const int RED_FLAG_ID_MAGIC_PEA = 11;
		public const int RED_FLAG_ID_MINERAL_WAR_HISTORY = 105;
		public const int RED_FLAG_ID_INVITEE_REWARD = 1;
		/// <summary>
		/// This shares the value 201 with RED_FLAG_ID_UPTIME_WENDDING, so the two cannot appear as
		/// separate case labels in one switch statement.
		/// </summary>
		public const int RED_FLAG_ID_UPTIME_START = 201;
		public const int RED_FLAG_ID_GANG_BOSS = 106;
		public const int RED_FLAG_ID_MINERAL_WAR_BX = 104;
		public const int RED_FLAG_ID_DAOJIANJUE = 10;
		public const int RED_FLAG_ID_WISHING_TREE = 12;
		public const int RED_FLAG_ID_MINERAL_WAR_LOSE = 103;
		public const int RED_FLAG_ID_WANFA_REWRAD = 6;
		public const int RED_FLAG_ID_GANG_BATTLE_VS_LIST = 102;
		/// <summary>
		/// This sits exactly 100 above RED_FLAG_ID_UPTIME_START.
		/// </summary>
		public const int RED_FLAG_ID_UPTIME_END = 301;
		public const int RED_FLAG_ID_GANG_BATTLE_BAOMING = 101;
		public const int RED_FLAG_ID_UPTIME_WENDDING = 201;
		public const int RED_FLAG_ID_UNDERCROFT = 9;
		public const int RED_FLAG_ID_GLOBAL_ARENA = 7;
		public const int RED_FLAG_ID_BETTER_BWCHIP = 5;
		public const int RED_FLAG_ID_LIFELONG_CARD = 3;
		public const int RED_FLAG_ID_MONTH_CARD = 2;
		public const int RED_FLAG_ID_SPIRIT_GUARD = 8;
		public const int RED_FLAG_ID_FUND = 4;
		public const int RED_FLAG_ID_TASK_WEEK = 13;
	
	}
}
