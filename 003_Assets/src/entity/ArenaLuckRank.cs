/*
 * Lucky-rank record keyed by jie_id, holding the rank, gold reward, character and a string update
 * time.
 */
namespace entity
{
    public class ArenaLuckRank
    {
        public int id;
        public int jie_id;
        public int rank;
        public int reward_gold;
        public int cid;
        public string nick;
        public string updated;
    }
}
