/*
 * Holds one fireworks record; it has last_sec where FireworksConfigDb has end_time, and it adds
 * score and reward_log.
 */
namespace entity
{
	public class FireworksDb
	{
		public string begin_time;

		public int last_sec;

		public string baoxiang_ids;

		public string des;

		public int max_pick_num;

		public int drop_num_per_role;

		public int login_num;

		public int score;

		public string reward_log;
	}
}
