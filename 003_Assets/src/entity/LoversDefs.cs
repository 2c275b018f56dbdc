/*
 * Fixed values for marriage: cooldowns, divorce statuses, evoke operation ids, a minimum level and
 * a minimum intimacy of 1314.
 */
namespace entity
{
    public class LoversDefs
    {
        public object marry_gifts;
        /// <summary>
        /// 0xe10 is 3600 in decimal, and DIVORCE_OUTTIME_CD, 0x15180, is 86400.
        /// </summary>
        public const int APPLY_MARRY_CD = 0xe10;
        public const int DIVORCE_OUTTIME_CD = 0x15180;
        /// <summary>
        /// The divorce statuses run no 0, wait 1, cancel 2, done 3.
        /// </summary>
        public const int DIVORCE_STATUS_CANCEL = 2;
        public const int DIVORCE_STATUS_DONE = 3;
        public const int DIVORCE_STATUS_NO = 0;
        public const int DIVORCE_STATUS_WAIT = 1;
        public const int LOVERS_EVOKE_OP_ID_CANCEL = 2;
        public const int LOVERS_EVOKE_OP_ID_OK = 1;
        /// <summary>
        /// 0x1e is 30 in decimal.
        /// </summary>
        public const int LOVERS_MIN_LEVEL = 0x1e;
        public const int LOVERS_ONLINE_ADD_PERCENT = 0;
        public const int LOVERS_ONLINE_ADD_PERCENT_TEAM = 0;
        public const int MIN_INTIMACY = 1314;
    }
}
