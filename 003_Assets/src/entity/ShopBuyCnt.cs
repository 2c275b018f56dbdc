/*
 * Pairs an id with a num count; both are zero until set.
 */
namespace entity
{
    public class ShopBuyCnt
    {
        public int id;
        public int num;
    }
}
