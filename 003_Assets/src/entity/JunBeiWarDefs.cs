/*
 * JunBeiWar constants: a status sequence from 0 to 3, sub ids, buffer ids, scene ids and score
 * types.
 */
namespace entity
{
	public class JunBeiWarDefs
	{
		public const int STATUS_INIT = 0;
		public const int STATUS_PREPARE = 1;
		public const int STATUS_FIGHT = 2;
		public const int STATUS_FINISH = 3;
		/// <summary>
		/// Both sub ids are 50003, and both scene pairs are 90027 and 90028, so these values cannot
		/// tell set 1 from set 2.
		/// </summary>
		public const int SUBID_JUNBEIWAR1 = 50003;
		public const int SUBID_JUNBEIWAR2 = 50003;
		public const int JBW_BUFFERID_BGSB = 1056;
		public const int JBW_BUFFERID_SMSB = 1055;
		public const int JBW_ROLE_BUFFERID_BGSB = 40000038;
		public const int JBW_ROLE_BUFFERID_SMSB = 40000037;
		public const int pre_scene_id1 = 90027;
		public const int war_scene_id1 = 90028;
		public const int pre_scene_id2 = 90027;
		public const int war_scene_id2 = 90028;
		public const int SCORE_TYPE_ROLE_BIG = 1;
		public const int SCORE_TYPE_ROLE_SMALL = 2;
		public const int SCORE_TYPE_RED_NAME = 3;
	}
}
