/*
 * Data record for a star: id, title, effect table, resource id, count.
 */
using System.Collections;

namespace entity
{
    public class StarBase
    {
        public int id; // 1001001
        public string title;
        public Hashtable addi_effect; // 加成id => 加成值
        public int res_id;
        public int num; // 假星历史数量
    }
}
