using System.Collections.Generic;

namespace entity
{
    public class BaowuChipForClient
    {
        /// <summary>
        /// 宝物碎片
        /// </summary>
        public int chip_equip_id;

        /// <summary>
        /// 角色cid
        /// </summary>
        public int cid;

        /// <summary>
        /// 昵称
        /// </summary>
        public string nick;

        /// <summary>
        /// 角色等级
        /// </summary>
        public int level;

        /// <summary>
        /// 职业
        /// </summary>
        public int prof;

        /// <summary>
        /// 总战力
        /// </summary>
        public int fight_capacity;

        /// <summary>
        /// 当前战斗战宠
        /// </summary>
        public int fight_pet_id;

        /// <summary>
        /// 缩小镶嵌战宠
        /// </summary>
        public List<int> heti_pet_ids;
    }
}
