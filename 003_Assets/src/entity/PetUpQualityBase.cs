/*
 * Record for one pet_id holding next_pet_id, a need_equips Hashtable, need_silver, jieshu,
 * is_up_quality and extra effect values.
 */
using System.Collections;

namespace entity
{
    public class PetUpQualityBase
    {
        public int id;
        public int pet_id;
        public int is_up_quality;
        public int jieshu;
        public int next_pet_id;
        public Hashtable need_equips;
        public int need_silver;
        public string new_fate_info;
        public Hashtable extra_effect_values;
    }
}
