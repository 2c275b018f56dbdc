/*
 * Final ranking row: rank, prof, nick, score, total kills, and big and small junbei counts.
 */
namespace entity
{
	public class JunBeiWarEndRankInfo
	{
		public int rank;
		public int prof;
		public string nick;
		public int score;
		public int killedtotal;
		public int junbei_big;
		public int junbei_small;
	}
}
