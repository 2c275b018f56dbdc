/*
 * Holds a log entry's display fields, a subset of GangLog's fields, without its ids or log type.
 */
namespace entity
{
	public class GangLogInfo
	{
		public int log_desc_type;
		public int op_time;
		public string gang_title;
		public string op_nick;
		public string value1;
		public string value2;
		public string value3;
	}
}
