/*
 * Carries one task-limit record as public fields, including a sort id and three separate Hashtable
 * reward sets.
 */
using System.Collections;
namespace entity
{
	public class TaskLimitDetail
	{
		public int id;
		public int task_id;
		public string title;
		public int sort_id;
		public int value;
		public int func_id;
		public Hashtable rewards_1;
		public Hashtable rewards_2;
		public Hashtable rewards_3;
	}
}
