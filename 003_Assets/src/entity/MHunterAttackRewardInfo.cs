/*
 * Pairs an attack_time with an untyped Hashtable of rewards.
 */
using System.Collections;

namespace entity
{
    public class MHunterAttackRewardInfo
    {
        public int attack_time;
        public System.Collections.Hashtable rewards;
    }
}
