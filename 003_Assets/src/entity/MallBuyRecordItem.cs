/*
 * One purchase record: buyer character id, mall entry, equip id and counts; sale_start is a string
 * here, while MallItem holds it as an int, so matching the two needs a conversion.
 */
namespace entity
{
    public class MallBuyRecordItem
    {
        ///buy_num 
        public int buy_num;
        ///character_id 
        public int character_id;
        ///equip_id 
        public int equip_id;
        ///id 
        public int id;
        ///mall_id 
        public int mall_id;
        ///mall_order_by 
        public int mall_order_by;
        ///mall_sort_id 
        public int mall_sort_id;
        ///once_num 
        public int once_num;
        ///sale_start 
        public string sale_start;
    }
}
