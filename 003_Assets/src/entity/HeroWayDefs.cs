/*
 * Score, status and season constants for the hero way mode.
 */
namespace entity
{
	public class HeroWayDefs
	{
		/// <summary>
		/// INIT_SCORE equals MIN_SCORE, so a fresh score starts at the minimum; DISBAND_SCORE is
		/// 1000 above it.
		/// </summary>
		public const int INIT_SCORE = 10000;
		public const int MIN_SCORE = 10000;
		public const int DISBAND_SCORE = 11000;
		public const int STATUS_COMMON = 1;
		public const int STATUS_MATCHING = 2;
		public const int STATUS_FIGHTING = 3;
		public const int SAIJI_WEEKS = 4;
		public const int INCOME_DECREASE_TIMES = 2;
		public const int INCOME_DECREASE_RATE = 0;
	}
}
