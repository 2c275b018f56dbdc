namespace entity
{
	/// <summary>
	/// Holds one entry per cid: nick, prof, gender, level, vip, apply count, card flags, and gifts
	/// and words stored as strings.
	/// </summary>
	public class WeddingJoinInfo
	{
		public int timekey;
		public int cid;
		public string nick;
		public int prof;
		public int gender;
		public int level;
		public int vip;
		public int apply_times;
		public int has_card;
		public string gifts;
		public string words;
		public int recvcard_status;
	}
}
