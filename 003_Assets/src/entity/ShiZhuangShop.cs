/*
 * Shop row with an item id, a price and a separate baoyue_price.
 */
namespace entity
{
    public class ShiZhuangShop
    {
        public int id;
        public int shiZhuangId;
        public int price;
        public int baoyue_price;
    }
}
