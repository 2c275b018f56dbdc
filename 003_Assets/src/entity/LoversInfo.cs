/*
 * Summary of a partner: cid, nick, unique key, head id and appearance, plus marriage time and
 * divorce fields; marry_gifts is a string here, while LoversDefs holds it as object.
 */
namespace entity
{
    public class LoversInfo
    {
        public string appear;
        public int divorce_cancel_cid;
        public int divorce_req_cid;
        public int divorce_status;
        public int divorce_timeout_time;
        public int head_id;
        public bool is_agree_divorce;
        public bool is_fetched_gift;
        public bool is_force_divorce;
        public string lover_nick;
        public int lover_cid;
        public string lover_unique_key;
        public string marry_gifts;
        public int marry_time;
    }
}
