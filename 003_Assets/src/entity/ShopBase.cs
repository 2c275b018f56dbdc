/*
 * Shop row: type, title, money_type, refresh_hour, intro and an untyped Hashtable of open
 * conditions.
 */
namespace entity
{
    using System.Collections;

    public class ShopBase
    {
        public int id;
        public int shop_type;
        public string title;
        public int money_type;
        public Hashtable shop_open_cond;
        public int refresh_hour;
        public string intro;
    }
}
