/*
 * Heroic gate types, reward types, gate statuses and free-attempt constants.
 */
namespace entity
{
	public class HeroicDefs
	{
		/// <summary>
		/// Only the first gate type uses the GATE_TYPE prefix and the rest use GAME_TYPE, yet all
		/// four values run in one sequence from 1 to 4.
		/// </summary>
		public const int GATE_TYPE_GODD = 1;
		public const int GAME_TYPE_BODY = 2;
		public const int GAME_TYPE_HEART = 3;
		public const int GAME_TYPE_SOUL = 4;
		public const int REWARD_TYPE_FREE = 1;
		public const int REWARD_TYPE_NOTFREE = 2;
		public const int HEROIC_GATE_STATUS_HAS_JOINED = 1;
		public const int HEROIC_GATE_STATUS_WIN = 2;
		public const int HEROIC_GATE_STATUS_FAIL = 3;
		public const int GOLD_REWARD_EQUIP_ID = 21010823;
		public const int HEROIC_FREE_TIMES = 1;
	}
}
