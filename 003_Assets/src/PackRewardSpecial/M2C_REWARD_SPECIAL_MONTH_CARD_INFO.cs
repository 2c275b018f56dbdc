/*
 * Holds one message's data (a list of integers and an optional level) and builds a shared
 * descriptor for it on first request. The descriptor names the message, its package, the type to
 * create, and its two fields with their tag numbers. Field values live in each instance, while the
 * descriptor is static and reused after the first GetPBMsgInfo call.
 */
namespace PackRewardSpecial
{
    public class M2C_REWARD_SPECIAL_MONTH_CARD_INFO : PBBase.IPBData
    {
        /// <summary>
        /// Shared by all instances and null until GetPBMsgInfo first runs.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private System.Collections.Generic.List<int> _mcard_2_daily_golds;

        /// <summary>
        /// Nullable, so an unset level differs from a level of 0.
        /// </summary>
        private int? _mcard_level;

        public System.Collections.Generic.List<int> mcard_2_daily_golds
        {
            get
            {
                return this._mcard_2_daily_golds;
            }
            set
            {
                this._mcard_2_daily_golds = value;
            }
        }

        public int mcard_level
        {
            get
            {
                // Reading this before any assignment throws InvalidOperationException, because the
                // nullable holds no value.
                return this._mcard_level.Value;
            }
            set
            {
                this._mcard_level = value;
            }
        }

        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Later calls skip this block and return the cached descriptor.
            if (M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo == null)
            {
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo.strMsgName = "M2C_REWARD_SPECIAL_MONTH_CARD_INFO";
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO);
                // Tag 1 describes the list, with its elements typed as int32.
                PBBase.CPBFieldInfo field = new PBBase.CPBFieldInfo(1, "mcard_2_daily_golds", true, true, null, typeof(System.Collections.Generic.List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo.AddFldInfo(field);
                field = new PBBase.CPBFieldInfo(2, "mcard_level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo.AddFldInfo(field);
                // Called after both fields are added.
                M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_REWARD_SPECIAL_MONTH_CARD_INFO.gs_PBMsgInfo;
        }
    }
}
