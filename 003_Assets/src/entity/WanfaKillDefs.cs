namespace entity
{
	/// <summary>
	/// Defines kill notice types 1 to 11 and a continue_kill_timelong value of 30. It also declares
	/// six instance fields typed as object. Each of these fields starts as null and must be cast
	/// before use.
	/// </summary>
	public class WanfaKillDefs
	{
		public const int KILL_NOTICE_TYPE_FIRST = 1;
		public const int KILL_NOTICE_TYPE_CONT_TIME = 2;
		public const int KILL_NOTICE_TYPE_CONTINUE = 3;
		public const int KILL_NOTICE_TYPE_END_CONT = 4;
		public const int KILL_NOTICE_TYPE_KILL = 5;
		public const int KILL_NOTICE_TYPE_TO_ERR_MSG = 6;
		public const int KILL_NOTICE_TYPE_SHOW_KILL = 7;
		public const int KILL_NOTICE_TYPE_COMMON_MSG = 8;
		public const int KILL_NOTICE_TYPE_TOTAL_KILL = 9;
		public const int KILL_NOTICE_TYPE_GANG_KILL = 10;
		public const int KILL_NOTICE_TYPE_RANK_KILL = 11;
		/// <summary>
		/// This name is in lower case but it is still a compile-time const. The code gives no unit
		/// for the value 30.
		/// </summary>
		public const int continue_kill_timelong = 30;
		public object cont_time_kill;
		public object total_kill;
		public object killed_times_2_buffer;
		public object seceneid_2_killconfig;
		public object continue_kill;
		public object sceneid_2_killed_times_buff_check;
	}
}
