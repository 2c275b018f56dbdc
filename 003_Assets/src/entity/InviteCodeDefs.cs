/*
 * Invite constants: a minimum player level of 50 and an invitee expiry value of 1296000.
 */
namespace entity
{
	public class InviteCodeDefs
	{
		public const int INVITE_PLAYER_LEVEL_MIN = 50;
		public const int INVITEE_EXPIRE = 1296000;
	}
}
