/*
 * Groups constants for secret orders. They cover daily time strings, two order type codes, a
 * default top-N size, a grid index range, an item id, two cooldowns, a drop level requirement and
 * two drop pack ids.
 */
namespace entity
{
    using System.Runtime.CompilerServices;

    public class SecretOrderDef
    {
        public const string SECRET_ORDER_BEGIN_TIME_STR = "00:00:00";
        public const string SECRET_ORDER_END_TIME_STR = "23:00:00";
        public const string SECRET_ORDER_SCRATCH_BEGIN_TIME_STR = "12:00:00";
        public const int SECRET_ORDER_TYPE_DAILY = 1;
        public const int SECRET_ORDER_TYPE_ACT = 2;
        public const int SECRET_ORDER_DEFAULT_TOP_N = 50;
        /// <summary>
        /// With both ends counted, grid bounds 1 to 6 give six slots.
        /// </summary>
        public const int SECRET_ORDER_GRID_BEGIN = 1;
        public const int SECRET_ORDER_GRID_END = 6;
        public const int SECRET_ORDER_EQUIP_ID = 0x14099A8;
        public const int SECRET_ORDER_GEN_DAILY_CD = 0xE10;
        public const int SECRET_ORDER_GEN_COVER_CD = 10;
        public const int SECRET_ORDER_DROP_NEED_LEV = 1;
        public const int SECRET_ORDER_DROP_PACK_ID = 0x176;
        public const int SECRET_ORDER_DROP_PACK_ID_FOR_LINWEI = 0x175;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecretOrderDef()
        {
        }
    }
}
