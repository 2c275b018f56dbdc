/*
 * Team member record; nick is an int, not a string, unlike Team.captain_nick.
 */
namespace entity
{
	public class TeamMember
	{
		public int gcid;
		public int gpid;
		public int nick;
		public int total_fc;
		public int level;
		public int gender;
		public int cid;
		public int pid;
		public int area_id;
		public int is_robot;
	}
}
