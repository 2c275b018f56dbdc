/*
 * Three status values, ordered none 0, can 1 and awarded 2.
 */
namespace entity
{
    public class LianXuVCDef
    {
        public const int LIANXU_V_C_STATUS_AWARDED = 2;
        public const int LIANXU_V_C_STATUS_CAN = 1;
        public const int LIANXU_V_C_STATUS_NONE = 0;
    }
}
