namespace entity
{
	/// <summary>
	/// Holds a subset of WeddingOrder's fields, leaving out type, start_time and end_time.
	/// </summary>
	public class WeddingOrderUpdate
	{
		public int weding_id;
		public int order_status;
		public int male_cid;
		public string male_nick;
		public int female_cid;
		public string female_nick;
		public int invite_card_status;
	}
}
