/*
 * Plain record of online time, the next reward index and an accept flag.
 */
namespace entity
{
	public class ChOnlineReward
	{
		public int total_online_time;
		public int next_reward_index;
		public string date_str;
		public bool is_can_accept;
	}
}
