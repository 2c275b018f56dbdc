/*
 * Holds id, shop_type, title, and a pic_id kept as a string rather than an int.
 */
namespace entity
{
    public class ShopChildType
    {
        public int id;
        public int shop_type;
        public string title;
        public string pic_id;
    }
}
