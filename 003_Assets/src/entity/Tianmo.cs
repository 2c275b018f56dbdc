/*
 * Tianmo record of six int fields, all 0 until assigned.
 */
namespace entity
{
	public class Tianmo
	{
		public int boss_room_sinsid;
		public int id;
		public int pass_time;
		public int open_time;
		public int etime;
		public int created;
	}
}
