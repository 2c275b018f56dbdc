/*
 * State of one bout: activity item, experience, reward equip and count, and the rewarded cid and
 * nick; created, updated and activity_sdtime are strings.
 */
namespace entity
{
    public class LuckGoddessInfo
    {
        public int activity_item_id;
        public string activity_sdtime;
        public int bout_id;
        public string created;
        public int exp;
        public int reward_equip_id;
        public int reward_equip_num;
        public int rewarded_cid;
        public string rewarded_nick;
        public string updated;
    }
}
