//Sconfig -- sbw_list
namespace entity
{
    /// <summary>
    /// Ints start at 0 and strings at null, since no field is initialized.
    /// </summary>
    public class sbw_list_entity
    {
        public string unique_key;//主键
        public string nick;
        public int group_id;
        public int prof;
        public int score;
        public int rank;
        public int active_id;
        public int killedtotal;
        public int shenbei_big;
        public int shenbei_small;
        public int camp;
        public string appear;
        public string updated;
    }

    /// <summary>
    /// servname, gangname, viplv and badge_id have no counterpart in sbw_list_entity; the other
    /// fields share its names and types, with no inheritance between the two.
    /// </summary>
    public class sbw_simple_entity
    {
        public string nick;
        public string servname;
        public int rank;
        public string appear;
        public string gangname;
        public int viplv;
        public int badge_id;
        public string updated;
        public int score;// 战功
        public int shenbei_big;
        public int shenbei_small;
        public int camp;
        public string unique_key;
    }
}
