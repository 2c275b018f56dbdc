/*
 * Carries one application to join a gang as public fields with no logic.
 */
namespace entity
{
	public class GangJoinApply
	{
		public int cid;
		public string nick;
		public int gender;
		public int level;
		public int apply_time;
		public int fight_capacity;
		public int prof;
	}
}
