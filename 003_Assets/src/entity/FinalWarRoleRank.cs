/*
 * Holds a ranked role entry with rank, nick, server_name and an untyped appear value.
 */
namespace entity
{
	public class FinalWarRoleRank
	{
		public int rank;

		public int nick;

		public int server_name;

		public object appear;
	}
}
