/*
 * Ranked row with ch_nick and total_silver, which is long, not int.
 */
namespace entity
{
    public class ShenYuGuessHot
    {
        public int rank;
        public string ch_nick;
        public long total_silver;
    }
}
