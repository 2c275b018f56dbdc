/*
 * Arena ranking row: character, current and previous rank, fight capacity, win streak, and a
 * string update time.
 */
namespace entity
{
    //竞技场角色排名
    public class ArenaChRank
    {
        public int cid;
        public string nick;
        public int rank;
        public int old_rank;
        public int fight_capacity;
        public int win_streak;
        public string updated;
    }
}
