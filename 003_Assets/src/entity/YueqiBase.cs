/*
 * Plain data holder for one Yueqi level entry; every int starts at 0 and total_effect_values stays
 * null until assigned.
 */
using System.Collections;

namespace entity
{
    public class YueqiBase
    {
        public int id = 0;
        public int level = 0;
        public int is_max = 0;
        public int yueqi_equip_id = 0;
        public int jj_equip_id = 0;
        public int jj_equip_num = 0;
        public System.Collections.Hashtable total_effect_values;
        public int open_func_id = 0;
    }
}
