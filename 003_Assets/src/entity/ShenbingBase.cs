/*
 * Base data row with int fields and three Hashtables, for extra items, effect totals and skill
 * effects.
 */
namespace entity
{
    using System.Collections;

    public class ShenbingBase
    {
        public int id;
        public int equip_sort_id;
        public int level;
        public int prof;
        public int is_max;
        public int xilian_num;
        public int shenbing_equip_id;
        public int juexing_equip_id;
        public int juexing_equip_num;
        /// <summary>
        /// A Hashtable holds untyped keys and values, so readers must cast; each table stays null
        /// until assigned.
        /// </summary>
        public Hashtable extra_juexing_equips;
        public Hashtable total_effect_values;
        public Hashtable extra_skill_effect;
        public int open_func_id;
    }
}
