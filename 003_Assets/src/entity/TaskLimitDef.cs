/*
 * Declares integer constants in two groups: sort ids numbered 1 through 7 and award statuses 0
 * through 3. TASK_LIMIT_FIRST_TASK_ID and TASK_LIMIT_SORT_ID_TOLLGATE share the value 1, so a bare
 * 1 doesn't show which one is meant.
 */
namespace entity
{
	public class TaskLimitDef
	{
		public const int TASK_LIMIT_FIRST_TASK_ID = 1;
		public const int TASK_LIMIT_SORT_ID_TOLLGATE = 1;
		public const int TASK_LIMIT_SORT_ID_CH_LEVEL = 2;
		public const int TASK_LIMIT_SORT_ID_CH_FC = 3;
		public const int TASK_LIMIT_SORT_ID_EQUIP_STRONG = 4;
		public const int TASK_LIMIT_SORT_ID_NEXI_LOGIN = 5;
		public const int TASK_LIMIT_SORT_ID_2V2 = 6;
		public const int TASK_LIMIT_SORT_ID_ARENA = 7;
		public const int TASK_LIMIT_AWARD_STATUS_NONE = 0;
		public const int TASK_LIMIT_AWARD_STATUS_WAIT = 1;
		public const int TASK_LIMIT_AWARD_STATUS_DONE = 2;
		public const int TASK_LIMIT_AWARD_STATUS_EXP = 3;


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TaskLimitDef()
		{
		}
	}
}
