using System.Collections;

namespace entity
{
	public class GoddessYifu
	{
		public int id;
		public int sort_id;
		public int goddess_id;
		public Hashtable effects;
		public int times;
		public string res_id;
		public Hashtable zishi_cond;
		public string pic_id;
		public int equip_pos;
	}
}
