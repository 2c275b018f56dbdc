/*
 * Lists six group ID constants numbered 1 through 6 with no gaps, so each group has a distinct
 * integer.
 */
namespace entity
{
	public class RandRewardPackDefs{
		public const int RAND_REWARD_PACK_GID_ROB_CHIP = 1;
		public const int RAND_REWARD_PACK_GID_ARENA = 2;
		public const int RAND_REWARD_PACK_GID_SLAVE = 3;
		public const int RAND_REWARD_PACK_GID_TOLLGATE = 4;
		public const int RAND_REWARD_PACK_GID_TOLLGATE2 = 5;
		public const int RAND_REWARD_PACK_GID_ZHUSHENG = 6;
	}
}
