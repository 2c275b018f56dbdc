/*
 * Links a troop_id and star to an effect_values Hashtable.
 */
using System.Collections;

namespace entity
{
    public class PetTroopEffectBase
    {
        public int id;
        public int troop_id;
        public int star;
        public Hashtable effect_values;
    }
}
