/*
 * Record for one evolution node, with prerequisite node ids in pre_nodes, the sort ids it covers,
 * and an untyped addi_effects Hashtable.
 */
using System.Collections;

namespace entity
{
    public class PetEvoBase
    {
        public int id;
        public int pet_bar_id;
        public int[] pre_nodes;
        public ArrayList jihuo_equips;
        public int[] evo_sort_ids;
        public Hashtable addi_effects;
        public int index;
        public string evo_sort_ids_desc;
        public int quality;
        public int open_func_id;
    }
}
