/*
 * Kill announcement data: sort id, count, killer camp, both names, the killer's gcid as a ulong,
 * and a message.
 */
namespace entity
{
	public class KillNotice
	{
		public int sort_id;
		public int count;
		public int killer_camp;
		public string killer;
		public string killed;
		public ulong killer_gcid;
		public string msg;
	}
}
