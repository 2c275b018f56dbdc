/*
 * Score row: rank, nick as a string, score and an aoi id.
 */
namespace entity
{
	public class JunBeiWarRoleScore
	{
		public int rank;
		public string nick;
		public int score;
		public int aoi_id;
	}
}
