/*
 * Raid state for one scene: times, a list of TollgateRaidReward entries, a fetched flag, start and
 * cooldown times, and the speed_cd_cnt counter.
 */
using System.Collections.Generic;
using UnityEngine;

namespace entity
{
    public class TollgateRaid
    {
        public int scene_id;
        public int raid_times;
        public List<TollgateRaidReward> rewards;
        public int is_fetched;
        public int start_time;
        public int cd_expire;
        public int speed_cd_cnt;
    }
}
