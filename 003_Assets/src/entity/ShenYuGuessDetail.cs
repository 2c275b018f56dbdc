/*
 * Guess entry row with rank, ch_nick and unique_key; the strings stay null until set.
 */
namespace entity
{
    public class ShenYuGuessDetail
    {
        public int rank;
        public string ch_nick;
        public string unique_key;
    }
}
