/*
 * Charm ranking row: unique_key and gcid identify the entry, charm_value and rank give its
 * standing, and its times are kept as strings.
 */
namespace entity
{
    public class PkCharmDb
    {
        public string unique_key;
        public int gcid;
        public string nick;
        public int fight_capacity;
        public int charm_value;
        public int rank;
        public string join_time;
        public string activity_time;
        public string voicekey;
        public string voicechangetime;
        public string dt;
        public int prof;
        public int gender;
        public string appear;
    }
}
