/*
 * Row with cost item fields, intro text, a range from min to max and a quality Hashtable.
 */
namespace entity
{
    using System.Collections;

    public class ShenbingXilianBase
    {
        public int id;
        public int sort_id;
        public int xilian_equip_id;
        public int xilian_equip_num;
        public string intro;
        public int min;
        public int max;
        public Hashtable quality;
    }
}
