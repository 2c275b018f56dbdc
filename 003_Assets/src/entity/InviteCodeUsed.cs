/*
 * Record of one use of an invite code, linking the code to the invitee's guid, area, player id,
 * cid and profile fields. is_new is an int flag, and created and updated are strings.
 */
namespace entity
{
	public class InviteCodeUsed
	{
		public int id;
		public string invite_code;
		public string invitee_guid;
		public int invitee_area_id;
		public int invitee_player_id;
		public int invitee_cid;
		public string invitee_nick;
		public int invitee_fight_capacity;
		public int invitee_level;
		public int invitee_prof;
		public int invitee_gender;
		public int invitee_vip;
		public int is_new;
		public string created;
		public string updated;
	}
}
