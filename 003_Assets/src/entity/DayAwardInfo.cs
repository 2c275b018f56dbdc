/*
 * Plain data record of one award: an equip_id and its equip_num count.
 */
namespace entity
{
    public class DayAwardInfo
    {
        public int equip_id;
        public int equip_num;
    }
}
