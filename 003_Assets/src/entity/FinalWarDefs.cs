/*
 * Groups final-war constants: phase codes, player-state codes, two war sub ids that each have
 * their own prepare and war scene, rank needs and buffer ids.
 */
namespace entity
{
	public class FinalWarDefs
	{
		public const int STATUS_PREPARE = 0;

		public const int STATUS_FIGHT = 1;

		public const int STATUS_FINISH = 2;

		/// <summary>
		/// These state codes reuse values from the phase codes above (1 and 2), so compare a value
		/// only against its own group.
		/// </summary>
		public const int STATUS_COMMON = 1;

		public const int STATUS_GOD = 2;

		public const int STATUS_HUANGGUANG = 3;

		public const int SUBID_FINALWAR1 = 90000;

		public const int SUBID_FINALWAR2 = 90001;

		public const int FW_BUFFERID_GOD = 40000007;

		public const int FW_BUFFERID_HG = 31000003;

		public const int pre_scene_id1 = 90007;

		public const int war_scene_id1 = 90008;

		public const int pre_scene_id2 = 90009;

		public const int war_scene_id2 = 90010;

		public const int join_war1_rankneed = 40;

		public const int join_war2_rankneed = 200;

		public const int GOD_BUFFER_ID = 1041;
	}
}
