/*
 * Holds three values typed as object, so callers must cast them before use.
 */
namespace entity
{
	public class ChOpeActivity
	{
		public object reach_infos;
		public object reach_uptimes;
		public object act_open_infos;//开启活动的信息
	}
}
