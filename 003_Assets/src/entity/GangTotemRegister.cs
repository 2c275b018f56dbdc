/*
 * Records one player's totem registration and reuses GangTotem's type_id, fc_register_obj and obj_
 * fields.
 */
namespace entity
{
	public class GangTotemRegister
	{
		public int type_id;
		public ulong gcid;
		public string nick;
		public long fc_register_obj;
		public int obj_id_base;
		public int obj_id_ch;
		public int obj_order_by;
	}
}
