/*
 * Describes a timed task template: title, level, two time limits and three reward hashtables.
 */
using System.Collections;

namespace entity
{
	public class TaskLimitBase
	{
		public int id;
		public string title;
		public int limit_time;		// 限时秒数
		public int level;
		public int limit_time2;
		public Hashtable rewards_1; // DEFINITION: [{'rm_num':1,'rm_item_id':2,'rm_bind':1}, ...]
		public Hashtable rewards_2;
		public Hashtable rewards_3;
	}
}
