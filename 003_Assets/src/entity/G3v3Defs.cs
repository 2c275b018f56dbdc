/*
 * Defines the 3v3 scene id, match types, status codes 1 to 4, camps A and B, and a camp size of 3.
 */
namespace entity
{
	public class G3v3Defs
	{
		public const int G3V3_SCENE_ID = 80001;

		public const int G3V3_MATCH_TYPE_TEAM = 1;

		public const int G3V3_MATCH_TYPE_CH = 2;

		public const int G3V3_STATUS_COMMON = 1;

		public const int G3V3_STATUS_MATCHING = 2;

		public const int G3V3_STATUS_FIGHTING = 3;

		public const int G3v3_STATUS_FINISH = 4;

		public const int G3V3_CAMP_A = 1;

		public const int G3V3_CAMP_B = 2;

		public const int G3V3_CAMP_MEMBER_NUM = 3;
	}
}
