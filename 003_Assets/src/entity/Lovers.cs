/*
 * Marriage and divorce state with cids and times; is_agree_divorce and is_force_divorce are ints
 * here, unlike the bools in LoversForDB and LoversInfo.
 */
namespace entity
{
    public class Lovers
    {
        public int agree_cid;
        public int apply_cid;
        public int divorce_apply_cid;
        public int divorce_apply_time;
        public int divorce_cancel_cid;
        public int divorce_status;
        public int is_agree_divorce;
        public bool is_fetched_gift;
        public int is_force_divorce;
        public int marry_apply_time;
        public int marry_target_cid;
        public int marry_time;
    }
}
