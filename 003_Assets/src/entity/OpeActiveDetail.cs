/*
 * One activity detail; rewards is a non-generic Hashtable, so its keys and values are untyped
 * objects.
 */
namespace entity
{
	public class OpeActiveDetail
	{
		public int id;
		public int ope_active_type = 0;
		public int srv_open_days = 0;
		public int level = 0;
		public System.Collections.Hashtable rewards;
		public int order_by;
		public string intro;
	}
}
