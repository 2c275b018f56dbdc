/*
 * Plain record of one character's progress in an activity item: its state, total and same-day join
 * counts, last join time and bout_id, with timestamps kept as strings.
 */
namespace entity
{
	public class ChOpeActivityItem
	{
		public int id = 0;
		public int character_id = 0;
		public int activity_id = 0;
		public int activity_item_id = 0;
		public int activity_item_sort_id = 0;
		public string activity_item_start_time = null;
		public int state = 0;
		public int join_times = 0;
		public int today_join_times = 0;
		public string join_last_datetime = null;
		public int bout_id = 0;
		public string created = null;
		public string updated = null;
	}
}
