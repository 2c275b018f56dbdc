/*
 * Describes one gather entry with a name, a resource id and gather_time.
 */
namespace entity
{
	public class GatherBase
	{
		public int id;
		public string nick;
		public int res_id;
		public int gather_time;
	}
}
