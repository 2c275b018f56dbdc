/*
 * Minimal activity record holding an id, a sort id, a title and an intro, with no defaults.
 */
namespace entity
{
	public class OpeActivityFixBase
	{
		public int id;
		public int activity_sort_id;
		public string title;
		public string intro;
	}
}
