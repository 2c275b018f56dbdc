/*
 * One element of TollgateRaid.rewards: raid number, equip id list, silver and exp.
 */
using System.Collections.Generic;
using UnityEngine;

namespace entity
{
    public class TollgateRaidReward
    {
        public int raid_num;
        public List<int> rewards_equips;
        public int reward_silver;
        public int reward_exp;
    }
}
