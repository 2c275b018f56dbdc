/*
 * Data holder for a Yueqi Xilian entry; ints start at 0, and strings and Hashtables start at null.
 */
using System.Collections;

namespace entity
{
    public class YueqiXilianBase
    {
        public int id = 0;
        public int level = 0;
        public string intro = null;
        public int xilian_equip_id = 0;
        public int xilian_equip_num = 0;
        public int own = 0;
        public int min = 0;
        public int max = 0;
        public Hashtable quality;
        public Hashtable hexuan_effect;
        public string bind_effect = null;
        /// <summary>
        /// slot_pos has no initializer but still defaults to 0 as an int field.
        /// </summary>
        public int slot_pos;
    }
}
