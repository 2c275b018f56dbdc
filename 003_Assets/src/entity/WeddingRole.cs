namespace entity
{
	/// <summary>
	/// Holds one role's cid, prof, gender, level, nick and vip.
	/// </summary>
	public class WeddingRole
	{
		public int cid;
		public int prof;
		public int gender;
		public int level;
		public string nick;
		public int vip;
	}
}
