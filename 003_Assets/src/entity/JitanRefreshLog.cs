/*
 * Refresh state: an untyped refresh list, last and next dates as ints, the remaining count and the
 * owned maximum.
 */
using System.Collections;

namespace entity
{
	public class JitanRefreshLog
	{
		public ArrayList refresh_list;
		public int last_refresh_date;
		public int next_get_refresh_date;
		public int remain_refresh_num;
		public int own_refresh_num_max;
	}
}
