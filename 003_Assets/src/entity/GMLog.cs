/*
 * Records func_name together with the operating and the slave cid and pid.
 */
namespace entity
{
	public class GMLog
	{
		public int id;

		public int operate_cid;

		public int operate_pid;

		public string func_name;

		public int slave_cid;

		public int slave_pid;
	}
}
