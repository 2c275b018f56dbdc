/*
 * Declares team constants: two statuses, robot cache and timing numbers, and string action names.
 */
namespace entity
{
	public class TeamDefs
	{
		/// <summary>
		/// TEAM_STATUS_IDLE equals 0, the default of an unassigned int field, so an unset status
		/// reads as idle.
		/// </summary>
		public const int TEAM_STATUS_IDLE = 0;
		public const int TEAM_STATUS_BUSY = 1;
		public const int ROBOT_CACHE_NUM = 20;
		public const int ROBOT_REREQ_TIME = 1800;
		public const int KICKED_OUT_CAN_REJOIN_TIME = 15;
		/// <summary>
		/// Matching these values with == or Equals is case-sensitive, and some differ from their
		/// constant names: APPEAR_CHANGE holds "appear".
		/// </summary>
		public const string TEAM_TO_PK_TYPE_CREATE = "create";
		public const string TEAM_TO_PK_TYPE_JOIN = "join";
		public const string TEAM_TO_PK_TYPE_QUICK_JOIN = "quick_join";
		public const string TEAM_TO_PK_TYPE_KICK = "kick";
		public const string TEAM_TO_PK_TYPE_QUIT = "quit";
		public const string TEAM_TO_PK_TYPE_REQ_ROBOT = "req_robot";
		public const string TEAM_TO_PK_TYPE_REQ_ROBOT_GM = "req_robot_gm";
		public const string TEAM_TO_PK_TYPE_RESET_PASSWD = "reset_passwd";
		public const string TEAM_TO_PK_TYPE_ENTRY = "entry";
		public const string TEAM_TO_PK_TYPE_REFRESH_ROBOT = "refresh_robot";
		public const string TEAM_TO_PK_TYPE_APPEAR_CHANGE = "appear";


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TeamDefs()
		{
		}
	}
}
