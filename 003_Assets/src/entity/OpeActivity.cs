/*
 * One activity's ids, display text and resources, with its time span stored in both string and int
 * form.
 */
namespace entity
{
	public class OpeActivity
	{
		public int id;
		public int activity_sort_id = 0;
		public string title;
		public int order_by = 0;
		public int opeact_time_type;
		public string start_time;
		public string end_time;
		/// <summary>
		/// These int fields are held apart from start_time and end_time; nothing here keeps the two
		/// forms in step.
		/// </summary>
		public int c__stime_sec;
		public int c__etime_sec;
		public string res_id;
		public int res_type = 0;
		public int res_base_id = 0;
		public int c__func_open_id;
		public int diy_open_id = 0;
		public int limit_type = 0;
		public int opeact_gourp_id = 0;
		public string intro;
		public string created;
		public string updated;
	}
}
