/*
 * Pairs play-mode ids 1 to 4 with limit ids by name suffix. The limit ids repeat, with 3 used by
 * both LINWEI and JIEBIAO, so a limit id does not identify a mode.
 */
namespace entity
{
	public class FightPassportDefs
	{
		public const int WANFA_ID_FOR_STAR_SUBLINE = 1;

		public const int WANFA_ID_FOR_LINWEI = 2;

		public const int WANFA_ID_FOR_TIANMO = 3;

		public const int WANFA_ID_FOR_JIEBIAO = 4;

		public const int LIMIT_ID_FOR_STAR_SUBLINE = 4;

		public const int LIMIT_ID_FOR_LINWEI = 3;

		public const int LIMIT_ID_FOR_TIANMO = 2;

		public const int LIMIT_ID_FOR_JIEBIAO = 3;

		public object init_reward_equips;

		public object drop_equip_info;
	}
}
