/*
 * String constants that name two cut scenes by id text.
 */
namespace scenario
{
	public class CutSceneId
	{
		public const string ShenBingLevelUp = "shenbing_level_up";
		public const string Wedding = "wedding";
	}
}
