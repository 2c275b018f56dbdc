/*
 * Two inheritance thresholds: a day-count limit of 10, and a fight-capacity unit of 10000.
 */
namespace entity
{
    //斗魂坛继承的值
    public class AreaJiChengDef
    {
        public const int AREA_JI_COND_DAY_NUM = 10;//斗魂坛继承的条件名次要求的天数的上限，超过该阀值直接取该阀值
        public const int AREA_JI_FC_UNIT = 10000;//小于这个战力的化直接给第段给的值。不再继续排除大于和断档
    }
}
