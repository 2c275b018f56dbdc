namespace entity
{
	using System.Collections;

	/// <summary>
	/// Holds one VIP settings row: a float value, a Hashtable value2 that is null until set, and
	/// int flags such as is_open and is_show.
	/// </summary>
	public class VipBase
	{
		public int id;
		public int level;
		public int func_id;
		public float value;
		public Hashtable value2;
		public string title;
		public int is_open;
		public int is_show;
		public int func_open_id;
		public int gold;
		public int order_by;
		public int next_better_vip;
	}
}
