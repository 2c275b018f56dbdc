/*
 * Dead-or-alive flag for one monster, identified by its base id.
 */
namespace entity
{
	public class JB_monster_status
	{
		public int monster_baseid;
		public bool isdead;
	}
}
