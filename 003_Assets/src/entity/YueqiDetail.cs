/*
 * Carries one Yueqi detail entry as public fields with no logic; numbers default to 0.
 */
using System.Collections;

namespace entity
{
    public class YueqiDetail
    {
        public int id = 0;
        public int level = 0;
        public int star = 0;
        public int is_max = 0;
        public int equip_id = 0;
        public int equip_num = 0;
        public int exp = 0;
        public int need_exp = 0;
        /// <summary>
        /// Both Hashtables start null, so readers must check them before enumerating.
        /// </summary>
        public Hashtable effect_values = null;
        public Hashtable total_effect_values = null;
    }
}
