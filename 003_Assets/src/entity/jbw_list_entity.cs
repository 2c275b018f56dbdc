//Sconfig -- jbw_list
namespace entity
{
    /// <summary>
    /// Fields have no initializers, so ints start at 0 and strings at null.
    /// </summary>
    public class jbw_list_entity
    {
        public string unique_key;//主键
        public string nick;
        public int group_id;
        public int prof;
        public int score;
        public int rank;
        public int active_id;
        public int killedtotal;
        public int bekilled_count;//被击杀次数
        public int junbei_big;
        public int junbei_small;
        public int camp;
        public string appear;
        public string updated;
    }

    /// <summary>
    /// Unlike jbw_list_entity, this class adds servname, gangname, viplv and badge_id. A copy from
    /// jbw_list_entity cannot fill them, so they stay null or 0 unless set from elsewhere.
    /// </summary>
    public class jbw_simple_entity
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
        public int junbei_big;
        public int junbei_small;
        public int camp;
        public string unique_key;
    }
}
