/*
 * Plain record of a tollgate keyed by scene id: equip id lists, silver and exp, int flags, and two
 * random reward id/count pairs. The lists start null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace entity
{
	public class Tollgate
    {
        public int scene_id;
        public List<int> drop_equips;
        public List<int> reward_equips;
        public int reward_silver;
        public int reward_exp;
        public int is_finished;
        public int is_relive;
        public int g1_rand_reward_eid;
        public int g1_rand_reward_num;
        public int g2_rand_reward_eid;
        public int g2_rand_reward_num;
	}
}
