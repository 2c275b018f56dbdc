/*
 * Plain data record of one counter: base and sub ids, counts, store-up values, and history and
 * diy_data strings.
 */
namespace entity
{
    public class Counter
    {
        public int base_id;
        public int subcounter_id;
        public int count;
        public int updated;
        public string history;
        public int count_total;
        public int now_storeup_count;
        public int storeup_up_date;
        public string diy_data;
    }
}
