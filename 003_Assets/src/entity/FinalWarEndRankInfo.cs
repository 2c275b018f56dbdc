/*
 * Carries one row of an end-of-war ranking: score, kill counts by kind, kill streak, and the
 * player's gang, badge and VIP level.
 */
namespace entity
{
	public class FinalWarEndRankInfo
	{
		public int rank;

		public int prof;

		public string nick;

		public int score;

		public int killedtotal;

		public int killcommon;

		public int killgod;

		public int killhuangguang;

		public int continuekill;

		public string gangname;

		public int badge_id;

		public int viplv;
	}
}
