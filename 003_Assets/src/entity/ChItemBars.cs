/*
 * Pairs a size count with an untyped ArrayList; size is its own field, not derived from
 * items.Count.
 */
using System.Collections;

namespace entity
{
    public class ChItemBars
    {
        public int size; //总条数
        public ArrayList items;
    }
}
