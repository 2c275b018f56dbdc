/*
 * Holds a task_id, a cond_cnt and a task_status, all ints that start at 0.
 */
namespace entity
{
	public class TaskWeekInfo
	{
		public int task_id;
		public int cond_cnt;
		public int task_status;
	}
}
