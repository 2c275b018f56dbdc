/*
 * Plain data record of one daily task definition: ids, level fields, rate, score, rewards, target
 * and count fields, ordering and dialog text.
 */
using System.Collections;

namespace entity
{
    public class DailyTaskBase
    {
        public int id;
        public int task_level;
        public int task_id;
        public int task_type;
        public int rate;
        public string task_name;
        public string task_intro;
        public int score;
        /// <summary>
        /// Rewards sit in an untyped Hashtable, so readers must cast its keys and values.
        /// </summary>
        public Hashtable rewards;
        public int exp_radix;
        public int dst_sort_id;
        public int special_dst;
        public int dst_param;
        public int need_count;
        public int function_id;
        public int op_param;
        public int order_by;
        public int max_level;
        public int min_level;
        public string daily_task_dialog;
    }
}
