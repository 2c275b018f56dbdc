/*
 * Settings for one bout: experience, and ids and counts for two kinds of equipment.
 */
namespace entity
{
    public class LuckGoddessConf
    {
        public int bout_id;
        public int exp;
        public int xuyuan_equip_id;
        public int xuyuan_equip_num;
        public int zhuanshu_equip_id;
        public int zhuanshu_equip_num;
    }
}
