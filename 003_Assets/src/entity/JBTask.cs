/*
 * One JB task instance: type, status, three position ids, start time, untyped monster and arrival
 * data, and a base task id.
 */
namespace entity
{
	public class JBTask
	{
		public int dyn_id;
		public int type;
		public int status;
		public int monster_pos_id;
		public int shou_pos_id;
		public int gong_pos_id;
		public int start_time;
		public object monsters;
		public int task_base_id;
		public object arrived_ids;
	}
}
