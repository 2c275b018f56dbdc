/*
 * Plain record of one character's hunter state, with untyped reward collections that start null;
 * cid, act_id, act_item_id and level default to -1, not 0, so -1 is their unset value.
 */
using System.Collections;

namespace entity
{
	public class ChMHunter
	{
		public int cid = -1;
		public int act_id = -1;
		public int act_item_id = -1;
		public string act_sdtime = null;
		public int level = -1;
		public int max_hp = 0;
		public int harm = 0;
		public ArrayList attack_reward_infos = null;
		public Hashtable killed_reward_equips = null;
		public int killed_time;
		public string updated;
		public string created;
	}
}
