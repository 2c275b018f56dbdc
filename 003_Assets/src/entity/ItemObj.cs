/*
 * Item instance in a scene: type ids, pickup mode, lifetime and creation time, master and own aoi
 * ids, count, and x and y.
 */
namespace entity
{
	public class ItemObj
	{
		public int id;
		public int sort_id;
		public int func_id;
		public int pickup_mode;
		public int life_expire;
		public int create_mtime;
		public int master_aoi_id;
		public int item_num;
		public int aoi_id;
		public int aoi_type;
		public int x;
		public int y;
	}
}
