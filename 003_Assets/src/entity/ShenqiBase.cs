/*
 * Five int fields: id, sort id, capacity, an equip id and its count.
 */
namespace entity
{
    public class ShenqiBase
    {
        public int id;
        public int shenqi_sort_id;
        public int capacity;
        public int equip_id;
        public int equip_num;
    }
}
