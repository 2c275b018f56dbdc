/*
 * Row with effect_name, max_value, an untyped ArrayList of extra effects, level, shenji_value and
 * order_by.
 */
namespace entity
{
    using System.Collections;

    public class ShenqiDetail
    {
        public int id;
        public int shenqi_sort_id;
        public string effect_name;
        public int max_value;
        public ArrayList extra_effects;
        public int level;
        public int shenji_value;
        public int order_by;
    }
}
