/*
 * Per-item state: level, element, star, exp, need_exp and three Hashtables of effect totals.
 */
namespace entity
{
    using System.Collections;

    public class ShenbingDetail
    {
        public int id;
        public int equip_sort_id;
        public int level;
        public int element;
        public int star;
        public int is_max;
        public int equip_id;
        public int equip_num;
        public int exp;
        public int need_exp;
        /// <summary>
        /// The three tables are separate fields rather than an indexed collection, so code that
        /// picks one by number must branch.
        /// </summary>
        public Hashtable total_effect_values_1;
        public Hashtable total_effect_values_2;
        public Hashtable total_effect_values_3;
    }
}
