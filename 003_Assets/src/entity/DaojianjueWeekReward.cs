/*
 * Plain data record pairing a score with an untyped ArrayList of rewards.
 */
using System.Collections;

namespace entity
{
    public class DaojianjueWeekReward
    {
        public int id;
        public int score;
        public ArrayList rewards;
    }
}
