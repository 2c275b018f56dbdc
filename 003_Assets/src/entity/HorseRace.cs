/*
 * Racing horse definition with a title, country id, physical and explosive stats, and a resource
 * id.
 */
namespace entity
{
	public class HorseRace
	{
		public int id;
		public string title;
		public int country_id;
		public int physical;
		public int explosive;
		public int res_id;
	}
}
