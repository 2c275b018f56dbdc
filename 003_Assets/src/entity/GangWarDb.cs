/*
 * Holds one gang's war progress: the war id, the current score and an int boss_opened.
 */
namespace entity
{
	public class GangWarDb
	{
		public int gang_id;
		public int war_id;
		public int cur_score;
		public int boss_opened;
	}
}
