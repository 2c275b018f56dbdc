/*
 * Invite code owner record: area, player, guid, level and nick, with created and updated
 * timestamps as strings.
 */
namespace entity
{
	public class InviteCode
	{
		public string invite_code;
		public int area_id;
		public int player_id;
		public string guid;
		public int level;
		public string nick;
		public string created;
		public string updated;
	}
}
