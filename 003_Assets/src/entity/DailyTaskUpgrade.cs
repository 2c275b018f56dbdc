/*
 * Plain data record per task level, with ch_level_min and four untyped Hashtable reward fields.
 */
using System.Collections;

namespace entity
{
    public class DailyTaskUpgrade
    {
        public int id;
        public int task_level;
        public int ch_level_min;
        public Hashtable reward_1;
        public Hashtable reward_2;
        public Hashtable reward_3;
        public Hashtable reward_4;
    }
}
