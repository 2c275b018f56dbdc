/*
 * One gang boss top-list row: a nick and a long harm total.
 */
namespace entity
{
	public class GangBossToplist
	{
		public string nick;

		public long harm;
	}
}
