/*
 * Describes one party activity with its sort id, its order and its act_seconds duration.
 */
namespace entity
{
	public class GoddessPartyBase
	{
		public int id;
		public int sort_id;
		public string title;
		public int order_by;
		public int act_seconds;
		public string intro;
	}
}
