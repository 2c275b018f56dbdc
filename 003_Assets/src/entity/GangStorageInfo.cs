/*
 * Holds one gang storage entry, with the item also carried as a raw equip_json string.
 */
namespace entity
{
	public class GangStorageInfo
	{
		public int id;
		public int cid;
		public int equip_id;
		public int exp;
		public string equip_json;
		public string nick;
		public int quality;
		public int rank_weight;
	}
}
