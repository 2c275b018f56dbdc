/*
 * Holds one ranked gang row for a totem toplist, with the total stored as a long.
 */
namespace entity
{
	public class GangTotemToplist
	{
		public int rank;
		public string gang_title;
		public string gang_master_nick;
		public long fc_gang_total;
		public int gang_id;
		public string unique_key;
	}
}
