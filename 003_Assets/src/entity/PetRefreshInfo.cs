/*
 * nofirst_ref starts at 0, and auto_xianji_types is an untyped slot that starts null.
 */
namespace entity
{
    public class PetRefreshInfo
    {
        public object auto_xianji_types;
        public int nofirst_ref = 0;
    }
}
