/*
 * Buff id library: one base list plus three separate lists named xuezu, zhanshi and fashi.
 */
namespace entity
{
	public class HeroRandBufferLib
	{
		public int id;
		public int[] base_buff_ids;
		public int[] xuezu_buff_ids;
		public int[] zhanshi_buff_ids;
		public int[] fashi_buff_ids;
	}
}
