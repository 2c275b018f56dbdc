/*
 * Pairs an id with total_online_time, which starts at zero until set.
 */
namespace entity
{
	public class OnlineRewardBase
	{
		public int id;
		public int total_online_time = 0;
	}
}
