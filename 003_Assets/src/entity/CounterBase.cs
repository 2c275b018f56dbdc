/*
 * Plain data record of a counter's base settings, keyed by base_id.
 */
namespace entity
{
    public class CounterBase
    {
        public int base_id;
        public int sort_id;
        public int count;
        public int storeup_count;
        public int has_sub_counter;
    }
}
