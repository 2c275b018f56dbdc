/*
 * One guess target: rank, unique_key, ch_nick and six int profile fields, each zero until set.
 */
namespace entity
{
    public class ShenYuGuessTarget
    {
        public int rank;
        public string unique_key;
        public string ch_nick;
        public int level;
        public int fc;
        public int gender;
        public int prof;
        public int head_id;
    }
}
