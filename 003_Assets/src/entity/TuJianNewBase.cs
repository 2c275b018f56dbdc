/*
 * Static description of one tujian entry, including sort, quality and resource id.
 */
namespace entity
{
	public class TuJianNewBase
	{
		public int id;

		public string title;

		public int sort_id;

		public int quality;

		public int jihuo_target_id;

		public int cond_1;

		public int res_id;
	}
}
