namespace entity
{
    public class BackendActFoodDef
    {
        /// <summary>
        /// 后台活动食物功能：after_year 或 animal 中的最大排序值
        /// </summary>
        public const int BACKEND_ACT_FOOD_MAX_ORDER_BY = 24;

        /// <summary>
        /// 后台活动食物功能：全服装备表配置礼包的装备等级(对应装备表中的equip_level,预留备用)
        /// </summary>
        public const int BACKEND_ACT_FOOD_SUPPER_EQUIP_LEVEL = 1;

        /// <summary>
        /// 活动方式ID： 吃喝玩乐类活动
        /// </summary>
        public const int BACKEND_ACT_STYLE_ID_FOOD = 1;

        /// <summary>
        /// 活动方式ID： 踏雪寻春活动
        /// </summary>
        public const int BACKEND_ACT_STYLE_ID_FLOWERS = 2;
    }
}
