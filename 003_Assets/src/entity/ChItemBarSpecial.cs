/*
 * Has the same three integer fields as ChItemBar, declared as a separate type.
 */
namespace entity
{
    public class ChItemBarSpecial
    {
        public int order_by;
        public int equip_id;
        public int ch_equip_id;
    }
}
