/*
 * Effect for an effect_type and level, with self and target buffer lists held as untyped
 * ArrayLists.
 */
using System.Collections;

namespace entity
{
    public class PkEquipTupoEffect
    {
        public int id;
        public int effect_type;
        public int level;
        public string desc;
        public ArrayList self_buffers;
        public ArrayList target_buffers;
    }
}
