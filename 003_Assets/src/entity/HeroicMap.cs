/*
 * Current heroic gate state: status code, untyped reward info, paid count, reward seed and a
 * prepassed flag.
 */
namespace entity
{
	public class HeroicMap
	{
		public int cur_gateid;
		public int status;
		public object reward_info;
		public int notfree_count;
		public int reward_seed;
		public bool is_prepassed;
	}
}
