namespace entity
{
	/// <summary>
	/// Holds one row keyed by timekey: the wedding id, the cid and nick of both partners, card
	/// count, type, status and two permit fields.
	/// </summary>
	public class WeddingRecord
	{
		public int timekey;
		public int weding_id;
		public int male_cid;
		public int female_cid;
		public string male_nick;
		public string female_nick;
		public int card_num;
		public int type;
		public int order_status;
		public int set_notpermit;
		public int set_permit;
	}
}
