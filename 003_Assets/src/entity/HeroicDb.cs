/*
 * Stored heroic progress for one cid and gate type; tomax_time is a string and reset_date is an
 * int.
 */
namespace entity
{
	public class HeroicDb
	{
		public int cid;
		public int gate_type;
		public int cur_gateid;
		public string tomax_time;
		public int reset_date;
		public int choose_status;
	}
}
