/*
 * Groups tollgate, raid and chapter state in three untyped Hashtables, alongside two int fields.
 */
using System.Collections;

namespace entity
{
	public class ChTollgatesInfo
	{
		public Hashtable tollgates;
		public Hashtable tollgate_raid;
		public int times_up_ltime;
		public Hashtable chapters;
		public int done_no_fetched_sid;
	}
}
