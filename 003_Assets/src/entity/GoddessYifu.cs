/*
 * Plain data record for one GoddessYifu entry, tied to a goddess by goddess_id.
 */
using System.Collections;

namespace entity
{
	public class GoddessYifu
	{
		public int id;
		public int sort_id;
		public int goddess_id;
		/// <summary>
		/// These untyped Hashtables stay null until assigned.
		/// </summary>
		public Hashtable effects;
		public int times;
		public string res_id;
		public Hashtable zishi_cond;
		public string pic_id;
		// 衣服穿在女神身上的位置 (ObjectControl 按角色的 nvshen_id 找它)
		public int equip_pos;
	}
}
