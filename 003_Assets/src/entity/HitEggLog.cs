/*
 * Egg-hitting counters: daily and total hits, free hit limit and remainder, and the last and next
 * free hit dates as ints.
 */
namespace entity
{
	public class HitEggLog
	{
		public int counter;
		public int today_hit_num;
		public int free_hit_num_max;
		public int remain_free_hit_num;
		public int total_hit_num;
		public int last_hit_date;
		public int next_free_hit_date;
	}
}
