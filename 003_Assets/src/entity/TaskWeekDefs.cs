/*
 * Declares weekly-task constants: a maximum count, three statuses and twenty-two sort ids numbered
 * 1 through 22 without gaps. Being const, the values are copied at compile time into the code that
 * uses them, so a change here takes effect only where that code is rebuilt.
 */
namespace entity
{
	public class TaskWeekDefs
	{
		public const int TASK_WEEK_MAX_NUM = 12;
		/// <summary>
		/// Statuses start at 1, so 0, the default of a fresh int field such as
		/// TaskWeekInfo.task_status, matches none of them.
		/// </summary>
		public const int TASK_WEEK_STATUS_CAN_AWARD = 1;
		public const int TASK_WEEK_STATUS_NOT_FINISH = 2;
		public const int TASK_WEEK_STATUS_FINISHED = 3;
		public const int TASK_WEEK_SORT_ID_LOGIN = 1;
		public const int TASK_WEEK_SORT_ID_ONLINE = 2;
		public const int TASK_WEEK_SORT_ID_ZADAN = 3;
		public const int TASK_WEEK_SORT_ID_DUOBAO = 4;
		public const int TASK_WEEK_SORT_ID_ARENA = 5;
		public const int TASK_WEEK_SORT_ID_TOLLGATE_SUC = 6;
		public const int TASK_WEEK_SORT_ID_TIANMO = 7;
		public const int TASK_WEEK_SORT_ID_PET_XUILIAN = 8;
		public const int TASK_WEEK_SORT_ID_2V2 = 9;
		public const int TASK_WEEK_SORT_ID_COIN_DOZER = 10;
		public const int TASK_WEEK_SORT_ID_GANG_DRAGON = 11;
		public const int TASK_WEEK_SORT_ID_CONSUME_GOLD = 12;
		public const int TASK_WEEK_SORT_ID_GANG_WAR = 13;
		public const int TASK_WEEK_SORT_ID_DAOJIANJUE = 14;
		public const int TASK_WEEK_SORT_ID_VOUCHER_GOLD = 15;
		public const int TASK_WEEK_SORT_ID_ZHUSHEN = 16;
		public const int TASK_WEEK_SORT_ID_HORSE_RACE = 17;
		public const int TASK_WEEK_SORT_ID_DRAGON_TRAIN = 18;
		public const int TASK_WEEK_SORT_ID_3v3 = 19;
		public const int TASK_WEEK_SORT_ID_MINERALWAR = 20;
		public const int TASK_WEEK_SORT_ID_FAMILY_SUBLINE = 21;
		public const int TASK_WEEK_SORT_ID_GANG_TOTEM = 22;


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TaskWeekDefs()
		{
		}
	}
}
