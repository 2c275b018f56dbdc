/*
 * A record that pairs a rankb to ranke range with an untyped reward list.
 */
namespace entity{
    using System.Collections;

    public class RedGoddReward {
        public int id;
        public int rankb;
        public int ranke;
        public string desc;
        public ArrayList reward;
    }
}
