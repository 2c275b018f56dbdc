/*
 * Same layout as ShenBeiWarReward: a rank span, an untyped ArrayList of rewards and a title.
 */
namespace entity
{
    using System.Collections;

    public class ShenYuWarReward
    {
        public int id;
        public int subid;
        public int fromrank;
        public int endrank;
        public ArrayList rankreward;
        public int title;
    }
}
