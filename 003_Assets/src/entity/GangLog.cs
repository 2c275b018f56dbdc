/*
 * Holds one gang log row; it has all seven fields of GangLogInfo plus id, gang_id, log_type and
 * op_cid.
 */
namespace entity
{
	public class GangLog
	{
		public int id;
		public int gang_id;
		public string gang_title;
		public int log_type;
		public int log_desc_type;
		public int op_cid;
		public string op_nick;
		public int op_time;
		public string value1;
		public string value2;
		public string value3;
	}
}
