/*
 * Activity-wide charm state: three time strings, a first_unique_key and first_nick pair, and a
 * config id.
 */
namespace entity
{
    public class PkCharmGlobalDb
    {
        public string activity_time;
        public string activity_pretime;
        public string activity_endtime;
        public string first_unique_key;
        public string first_nick;
        public int activity_charm_config_id;
    }
}
