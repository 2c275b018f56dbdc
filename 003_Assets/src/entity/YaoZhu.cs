namespace entity
{
	/// <summary>
	/// Holds a day range, a reset count and gold cost, a level range, and two object-typed fields
	/// that start as null.
	/// </summary>
	public class YaoZhu
	{
		public int start_day;
		public int end_day;
		public int reset_times;
		public int reset_gold;
		public object cost_golds;
		public object equips;
		public int min_level;
		public int max_level;
	}
}
