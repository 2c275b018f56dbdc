/*
 * Invitee profile with area, cid, nick, fight capacity, level, prof, gender, vip and guid, every
 * field prefixed invitee_.
 */
namespace entity
{
	public class InviteCodeInvitee
	{
		public int invitee_area_id;
		public int invitee_cid;
		public string invitee_nick;
		public int invitee_fight_capacity;
		public int invitee_level;
		public int invitee_prof;
		public int invitee_gender;
		public int invitee_vip;
		public string invitee_guid;
	}
}
