namespace entity
{
	/// <summary>
	/// Defines three sort ids from 1 to 3. It also declares four object-typed instance fields that
	/// stay null until set and must be cast before use.
	/// </summary>
	public class WanfaRewardRadixDefs
	{
		public const int WANFA_SORT_ID_2V2 = 1;
		public const int WANFA_SORT_ID_GANG_DRAGON = 2;
		public const int WANFA_SORT_ID_SUBLINE = 3;
		public object wanfa_sort_id_reward_time;
		public object wanfa_sort_id_reward_ratio;
		public object wanfa_reward_ratio_week_days;
		public object wanfa_reward_ratio_timestr;
	}
}
