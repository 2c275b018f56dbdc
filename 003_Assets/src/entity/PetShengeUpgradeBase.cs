/*
 * Record for one sort_id and level, giving effect_values and the equip id and count held in
 * need_equip_id and need_equip_num.
 */
using System.Collections;

namespace entity
{
    public class PetShengeUpgradeBase
    {
        public int id;
        public int sort_id;
        public int order_by;
        public int level;
        public Hashtable effect_values;
        public int need_equip_id;
        public int need_equip_num;
    }
}
