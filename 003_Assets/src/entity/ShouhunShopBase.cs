/*
 * Shop row: item and count, money type, price, weight, an is_first flag held as int, and intro.
 */
namespace entity
{
    public class ShouhunShopBase
    {
        public int id;
        public string title;
        public int equip_id;
        public int equip_num;
        public int money_type;
        public int price;
        public int weight;
        public int is_first;
        public string intro;
    }
}
