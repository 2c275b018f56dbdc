/*
 * Three integer fields per entry: order_by, equip_id and ch_equip_id; nothing here sorts by
 * order_by.
 */
namespace entity
{
    public class ChItemBar
    {
        public int order_by;
        public int equip_id;
        public int ch_equip_id;
    }
}
