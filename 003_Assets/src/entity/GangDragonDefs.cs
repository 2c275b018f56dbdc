/*
 * Defines the dragon scene, an interval, initial level 1, an award level step of 5, and a source
 * tag string for added battle time.
 */
namespace entity
{
	public class GangDragonDefs
	{
		public const int GANG_DRAGON_SCENE_ID = 60003;

		public const int GANG_DRAGON_INTERVAL = 60;

		public const int GANG_DRAGON_INIT_LEVEL = 1;

		public const int GANG_DRAGON_AWARD_LEVEL_DISTANCE = 5;

		public const string GANG_DRAGON_ADD_BATTLE_TIME_FROM_GANG_BATTLE = "gang_battle";
	}
}
