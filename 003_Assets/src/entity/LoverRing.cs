/*
 * State of one ring: owner cid, experience, level and two flags; added_attr is untyped.
 */
namespace entity
{
    public class LoverRing
    {
        public object added_attr;
        public int cid;
        public int cur_exp;
        public int cur_level;
        public bool had_tupo;
        public bool is_marry;
    }
}
