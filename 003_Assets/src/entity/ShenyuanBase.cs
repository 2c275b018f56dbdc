/*
 * Row with pos and boss_id, three drop Hashtables and a preview_rewards array that stays null
 * until set.
 */
namespace entity
{
    using System.Collections;

    public class ShenyuanBase
    {
        public int id;
        public int child_game_type_id;
        public int pos;
        public int boss_id;
        public Hashtable gs_drop;
        public Hashtable gs_rate_drop;
        public Hashtable normal_drop;
        public int[] preview_rewards;
    }
}
