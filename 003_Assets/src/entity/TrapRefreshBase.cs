/*
 * Plain data record describing how traps refresh within one scene.
 */
namespace entity
{
	public class TrapRefreshBase
	{
		public int id;

		public int sort_id;

		public int scene_id;

		public int ref_frequency;

		public int ref_per_num;
	}
}
