/*
 * Suit record pairing suit_id and need_level with an effect_values Hashtable.
 */
using System.Collections;

namespace entity
{
    public class PetShengeSuitBase
    {
        public int id;
        public int suit_id;
        public string title;
        public int need_level;
        public Hashtable effect_values;
    }
}
