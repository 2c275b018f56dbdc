/*
 * Plain record of a character's buy_num for one equip_id under a mall entry, with its timestamps
 * kept as strings.
 */
namespace entity
{
	public class ChMallBuyStat
	{
		public int id=0;
		public int character_id=0;
		public int mall_id=0;
		public int mall_sort_id=0;
		public int mall_order_by=0;
		public string sale_start=null;
		public int equip_id=0;
		public int buy_num=0;
		public string created=null;
		public string updated=null;
	}
}
