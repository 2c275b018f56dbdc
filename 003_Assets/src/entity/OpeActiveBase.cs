/*
 * Display fields for one activity; func_open_id and opeact_gourp_id default to zero.
 */
namespace entity
{
	public class OpeActiveBase
	{
		public int id;
		public int client_style_id;
		public string title;
		public int order_by;
		public int func_open_id = 0;
		public int opeact_gourp_id = 0;
	}
}
