/*
 * Weighted entry record: weight and random_radix sit beside an equip sort id, star, quality and an
 * untyped effects Hashtable.
 */
using System.Collections;

namespace entity
{
    public class PetEvoSpecial
    {
        public int id;
        public int equip_sort_id;
        public int random_radix;
        public int weight;
        public int star;
        public int fight_capacity;
        public Hashtable effects;
        public int quality;
        public int score;
    }
}
