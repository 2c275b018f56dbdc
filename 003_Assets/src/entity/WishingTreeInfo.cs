namespace entity
{
	/// <summary>
	/// Holds per-tab state: equip id and count, open time, and online compared with need_online.
	/// </summary>
	public class WishingTreeInfo
	{
		public int tab_id;
		public int equip_id;
		public int equip_num;
		public int open_time;
		public int online;
		public int need_online;
	}
}
