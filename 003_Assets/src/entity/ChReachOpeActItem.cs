/*
 * Per-character progress on one activity item: condition sort ids, a value, reward text, reached
 * count and a fetched flag held as an int.
 */
namespace entity
{
	public class ChReachOpeActItem
	{
		public int character_id;
		public int activity_id;
		public int activity_item_id;
		public string activity_item_start_time;
		public int exchange_special_cond_sort_id;
		public int exchange_cond_sort_id;
		public int value1;
		public string reward_equips;
		public int reached_times;
		public int is_fetched;
		public string updated;
	}
}
