/*
 * Record keyed by quality and star. It holds an equips Hashtable; chips_num, silver and
 * tupo_equip_num counts; an int rate; a float effect_rate; and fail_falling_star.
 */
using System.Collections;

namespace entity
{
    public class PetEvoUpstar
    {
        public int id;
        public int quality;
        public int star;
        public Hashtable equips;
        public int chips_num;
        public int rate;
        public float effect_rate;
        public int fail_falling_star;
        public int silver;
        public int tupo_equip_num;
        public int open_func_id;
    }
}
