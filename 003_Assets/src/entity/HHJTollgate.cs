/*
 * State of one tollgate scene: two equipment flags and a finished marker stored as an int rather
 * than a bool.
 */
namespace entity
{
	public class HHJTollgate
	{
		public int scene_id;
		public bool drop_equips;
		public bool reward_equips;
		public int is_finished;
	}
}
