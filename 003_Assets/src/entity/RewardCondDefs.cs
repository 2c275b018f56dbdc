/*
 * Defines a single sort ID constant with the value 1.
 */
namespace entity{
	public class RewardCondDefs{
		
		public const int REWARD_COND_SORT_ID_TASK_WEEK_SCORE = 1;
	}
}
