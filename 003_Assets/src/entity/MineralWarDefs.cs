/*
 * Fixed values for the mineral war: attack types and cooldowns, intervals, city and mineral
 * qualities, time lengths, action powers, and three sort ids paired with three equip ids.
 */
namespace entity
{
    public class MineralWarDefs
    {
        /// <summary>
        /// The five object fields have no initializer, so each stays null until assigned, and a
        /// reader must cast any value.
        /// </summary>
        public object quality_2_speed;
        public object quality_2_speed_hour;

        public object XS_EQUIP_ID_2_SORT_ID;
        public object XS_SORT_ID_2_EQUIP_ID;
        public object XS_SORT_ID_2_INCOME;

        public const int ATTACK_CD = 60;

        public const int ATTACK_TYPE_LUEDUO = 3;

        public const int ATTACK_TYPE_QUZHU = 1;

        public const int ATTACK_TYPE_ZHANLIN = 2;

        public const int BAOXIANG_EQUIP_ID = 21010616;
        /// <summary>
        /// 0x1c20 is 7200 in decimal; OWN_CITY_CALC_HOUR 0x15 is 21, OWN_TIME_LONG 0xa8c0 is 43200
        /// and PROTECTED_TIME_LONG 0x3840 is 14400.
        /// </summary>
        public const int DROP_BAOXING_INTERVAL = 0x1c20;

        public const int EVENT_CITY_NUM = 3;

        public const int EVENT_INTERVAL = 2;

        /// <summary>
        /// City qualities and mineral qualities both use the same values 1 to 5, so a value alone
        /// does not show which kind it is.
        /// </summary>
        public const int CITY_QUALITY_1 = 1;

        public const int CITY_QUALITY_2 = 2;

        public const int CITY_QUALITY_3 = 3;

        public const int CITY_QUALITY_4 = 4;

        public const int CITY_QUALITY_5 = 5;

        public const int HISTORY_NUM = 20;

        public const int INCOME_INTERVAL = 36;

        /// <summary>
        /// LUEDUO_ACTION_POWER and ROB_RATE are 0, while QUZHU and ZHANLIN action powers are 1.
        /// </summary>
        public const int LUEDUO_ACTION_POWER = 0;

        public const int MAX_ENEMY_NUM = 5;

        public const int MINERAL_QUALITY_1 = 1;

        public const int MINERAL_QUALITY_2 = 2;

        public const int MINERAL_QUALITY_3 = 3;

        public const int MINERAL_QUALITY_4 = 4;

        public const int MINERAL_QUALITY_5 = 5;

        public const int ONE_PAGE_NUM = 5;

        public const int OWN_CITY_CALC_HOUR = 0x15;

        public const int OWN_CITY_NEED_NUM = 10;

        public const int OWN_TIME_LONG = 0xa8c0;

        public const int PROTECTED_TIME_LONG = 0x3840;

        public const int QUZHU_ACTION_POWER = 1;

        public const int ROB_RATE = 0;

        public const int ZHANLIN_ACTION_POWER = 1;

        /// <summary>
        /// The sort ids 1 to 3 and the equip ids 21011051 to 21011053 are listed in the same order.
        /// </summary>
        public const int XS_SORT_ID_1 = 1;

        public const int XS_SORT_ID_2 = 2;

        public const int XS_SORT_ID_3 = 3;

        public const int XS_EQUIP_ID_1 = 21011051;

        public const int XS_EQUIP_ID_2 = 21011052;

        public const int XS_EQUIP_ID_3 = 21011053;
    }
}
