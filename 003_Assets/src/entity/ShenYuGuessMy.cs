/*
 * Holds a list of ShenYuGuessDetail rows plus silver and state.
 */
namespace entity
{
    using System.Collections.Generic;

    public class ShenYuGuessMy
    {
        public List<ShenYuGuessDetail> my_guess_detail;
        public int silver;
        public int state;
    }
}
