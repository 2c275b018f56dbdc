/*
 * Step from level to next_level for one equip_sort_id, with need_equips as an untyped ArrayList.
 */
using System.Collections;

namespace entity
{
    public class PkEquipTupo
    {
        public int id;
        public int equip_sort_id;
        public int level;
        public int next_level;
        public ArrayList need_equips;
    }
}
