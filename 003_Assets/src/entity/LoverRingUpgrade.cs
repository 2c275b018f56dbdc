/*
 * Upgrade settings for one level and quality; tupo_attr and upgrade_attr are Hashtables and
 * upgrade_equip an ArrayList, all untyped, so entries need casts.
 */
using System.Collections;

namespace entity
{
    public class LoverRingUpgrade
    {
        public int level;
        public int next_tupolevel;
        public int one_time_exp;
        public int quality;
        public System.Collections.Hashtable tupo_attr;
        public int total_exp;
        public int tupo_equip;
        public System.Collections.Hashtable upgrade_attr;
        public ArrayList upgrade_equip;
    }
}
