/*
 * Holds a role's rank, nick and score, together with its aoi_id.
 */
namespace entity
{
	public class FinalWarRoleScore
	{
		public int rank;

		public string nick;

		public int score;

		public int aoi_id;
	}
}
