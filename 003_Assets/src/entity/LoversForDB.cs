/*
 * Subset of the Lovers fields without the gift and marry-apply fields; its two divorce flags are
 * bools rather than ints.
 */
namespace entity
{
    public class LoversForDB
    {
        public int agree_cid;
        public int apply_cid;
        public int divorce_apply_cid;
        public int divorce_apply_time;
        public int divorce_cancel_cid;
        public int divorce_status;
        public bool is_agree_divorce;
        public bool is_force_divorce;
        public int marry_time;
    }
}
