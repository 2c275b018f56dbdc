/*
 * Plain data record of one Damaoxian event: its event_sort_id, param1, weight and must_num, plus
 * display strings.
 */
namespace entity
{
    public class DamaoxianBase
    {
        public int id;
        public int event_sort_id;
        public int param1;
        public string desc;
        public int weight;
        public int must_num;
        public string pic;
        public string title;
        public string pathpic;
        public string tip;
    }
}
