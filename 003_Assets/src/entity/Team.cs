/*
 * Team record; members is a bool, holding only true or false rather than a list.
 */
namespace entity
{
	public class Team
	{
		public int id;
		public int child_game_type_id;
		public string code;
		public int member_Num;
		public bool members;
		public string captain_nick;
		public int captain_gcid;
		public int total_fc;
		public int gang_id;
		public int area_id;
	}
}
