/*
 * Describes a team type's settings; other_srv_join is an int, not a bool, so any integer fits.
 */
namespace entity
{
	public class TeamBase
	{
		public int id;
		public int game_type;
		public string game_title;
		public int child_game_type_id;
		public string room_title;
		public int member_num_max;
		public int level;
		public int other_srv_join;
		public int active_id;
		public int times_show_place;
	}
}
