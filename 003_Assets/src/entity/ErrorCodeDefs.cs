/*
 * Holds integer error codes as public constants: currency shortfalls use single digits, and fight
 * errors fall in the 1050s and 1070s.
 */
namespace entity
{
    /// <summary>
    /// 错误码
    /// </summary>
    public class ErrorCodeDefs
    {
        /// <summary>
        /// Shortfall codes for silver, gold and zhenqi run consecutively from 7.
        /// </summary>
        public const int SILVER_NOT_ENOUGH = 7;
        public const int GOLD_NOT_ENOUGH = 8;
        public const int ZHENQI_NOT_ENOUGH = 9;
        //战斗
        public const int FIGHT_SELF_DAED = 1053;
        public const int FIGHT_DEST_DAED = 1054;
        public const int FIGHT_DATA_NOT_READY = 1051;
        public const int FIGHT_DST_DATA_NOT_READY = 1051;
        public const int FIGHT_MONSTER_IS_HOMING = 1052;
        public const int FIGHT_ERROR_DST_IN_PROTECTION = 1074;
    }
}
