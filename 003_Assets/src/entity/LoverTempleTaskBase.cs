/*
 * Task row with two weights, random_weight and random_weight_for_lover, an untyped Hashtable
 * reward beside reward_num, and dialog, intro and title strings.
 */
using System.Collections;

namespace entity
{
    public class LoverTempleTaskBase
    {
        public string accept_npc_dialog;
        public string dst_intro;
        public int dst_sort_id;
        public int id;
        public int quality;
        public int random_weight;
        public int random_weight_for_lover;
        public Hashtable reward;
        public int reward_num;
        public string title;
    }
}
