/*
 * Defines the status codes 1 to 3 for the chusai stage.
 */
namespace entity
{
	public class GangBattleChusaiDefs
	{
		public const int STATUS_COMMON = 1;

		public const int STATUS_MATCH = 2;

		public const int STATUS_FIGHT = 3;
	}
}
