/*
 * Record of an id, a score and a reward held as an untyped Hashtable.
 */
using System.Collections;

namespace entity
{
    public class LabaHighScoreReward
    {
        public int id;
        public Hashtable reward;
        public int score;
    }
}
