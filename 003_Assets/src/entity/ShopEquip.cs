/*
 * Shop item row: type and child type, order, the item with its count and gift, pricing fields,
 * purchase limits, conditions and weight.
 */
namespace entity
{
    using System.Collections;

    public class ShopEquip
    {
        public int id;
        public int shop_type;
        public int shop_child_type;
        public int order_by;
        public int equip_id;
        public int once_equip_num;
        public int gift_equip_id;
        /// <summary>
        /// The four price fields are separate ints, and nothing here defines how they combine into
        /// a final price.
        /// </summary>
        public int equip_price;
        public int price_original;
        public int equip_price_add;
        public int price_add_times;
        /// <summary>
        /// Both Hashtables are untyped and null until assigned.
        /// </summary>
        public Hashtable buy_open_cond;
        public int max_num_once;
        public int limit_type;
        public int limit_num;
        public int limit_2_vip_funcid;
        public string info;
        public int open_func_id;
        public string big_pic;
        public int active_conf_id;
        public int active_conf_type;
        public Hashtable cond_value;
        public int weight;
    }
}
