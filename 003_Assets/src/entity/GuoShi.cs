/*
 * Describes one level of one guoshi_type, with upgrade items as an int array and attributes as an
 * untyped list.
 */
using System.Collections;

namespace entity
{
	public class GuoShi
	{
		public int id;
		public int guoshi_type;
		public string title;
		public string des;
		public int level;
		public int need_blood;
		public ArrayList add_attr;
		public int[] lvup_need_item;
		public int res_id;
		public int skill_id;
		public int usetimes_per_gate;
	}
}
