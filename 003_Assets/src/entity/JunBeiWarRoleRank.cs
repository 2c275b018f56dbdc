/*
 * Rank entry with a rank, a nick stored as an int, and an untyped appear value.
 */
namespace entity
{
	public class JunBeiWarRoleRank
	{
		public int rank;
		public int nick;
		public object appear;
	}
}
