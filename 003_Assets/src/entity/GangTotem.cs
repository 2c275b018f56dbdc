/*
 * Holds one totem type's state for a gang; the two fc_ totals are long, so sums beyond the int
 * range still fit.
 */
namespace entity
{
	public class GangTotem
	{
		public int type_id;
		public int gang_rank;
		public long fc_gang_total;
		public long fc_register_obj;
		public int obj_id_base;
		public int obj_id_ch;
		public int open_level;
		public int my_rank;
		public int obj_order_by;
	}
}
