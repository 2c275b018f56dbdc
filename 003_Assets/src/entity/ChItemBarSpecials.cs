/*
 * Holds only a size count and, unlike ChItemBars, no list of items.
 */
namespace entity
{
    public class ChItemBarSpecials
    {
        public int size; //总条数
    }
}
