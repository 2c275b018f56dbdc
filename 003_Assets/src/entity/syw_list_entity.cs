//Sconfig -- syw_list
namespace entity
{
    /// <summary>
    /// No field is initialized, so ints start at 0 and strings at null.
    /// </summary>
    public class syw_list_entity
    {
        public string unique_key;//主键
        public string nick;
        public string servname;
        public int group_id;
        public int prof;
        public int score;
        public int rank;
        public int active_id;
        public int killedtotal;
        public int killcommon;//击杀普通玩家总数
        public int killbazhu;//击杀霸主总数
        public int killhuangguang;//击杀皇族总数
        public int continuekill;
        public string appear;
        public string gangname;
        public int badge_id;
        public int viplv;
        /// <summary>
        /// updated is a string, so ordering or comparing by time needs parsing by the caller.
        /// </summary>
        public string updated;
    }

    /// <summary>
    /// Each field also exists in syw_list_entity with the same name and type, so a copy can fill
    /// all of them; unlike fw_simple_entity, this class keeps unique_key.
    /// </summary>
    public class syw_simple_entity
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
        public int killcommon; // 种姓击杀
        public int killbazhu;  //霸主击杀
        public int killhuangguang; //皇权击杀
        public string unique_key;
    }
}
