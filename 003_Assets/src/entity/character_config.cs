/*
 * One config entry per cid, with both an int and a string value.
 */
namespace entity
{
    public class character_config
    {
        public int cid;
        public int config_type;
        public int config_int_val;
        public string config_str_val;
    }
}
