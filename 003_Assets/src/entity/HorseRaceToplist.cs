/*
 * One leaderboard row: rank, nick, award amount, gang id and title, and gcid.
 */
namespace entity
{
	public class HorseRaceToplist
	{
		public int rank;
		public string nick;
		public int award_num;
		public int gang_id;
		public string gang_title;
		public int gcid;
	}
}
