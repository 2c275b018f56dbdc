/*
 * Activity record with two waixin ids and an untyped rewards ArrayList.
 */
using System.Collections;

namespace entity
{
    public class PkCharmActivities
    {
        public int id;
        public int waixin_id;
        public int waixin_id2;
        public ArrayList rewards;
    }
}
