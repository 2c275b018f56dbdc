/*
 * Groups relive constants into two type IDs, two scene codes, two delay lengths in seconds, a gold
 * cost, a time wheel size and a level.
 */
namespace entity
{
	public class ReliveDefs {
		public const int RELIVE_TYPE_ID_FOR_NORMAL = 1;
		public const int RELIVE_TYPE_ID_FOR_LOCAL = 2;
		
		public const int RELIVE_SCENE_CURRENT = 0;
		public const int RELIVE_SCENE_MAINCITY = 1;
		
		public const int RELIVE_DELAY_SECOND_FIVE = 5;
		public const int RELIVE_DELAY_SECOND_TWO = 2;

		public const int RELIVE_NEED_GOLD_NUM = 20;
		public const int RELIVE_TIME_WHEEL_SIZE = 120;

		public const int QUICKLY_RELIVE_LEVEL = 40;
	}
}
