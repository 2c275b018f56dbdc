/*
 * Describes a message that holds one list of RewardSpecialData entries. Its descriptor is built
 * once, with the list field described through RewardSpecialData's descriptor. Building this one
 * therefore also builds that descriptor, and the ChRewardSpecial descriptor that RewardSpecialData
 * needs in turn.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using PBBase;

namespace PackRewardSpecial {
    public class M2C_REWARD_SPECIAL_INFO_GET : PBBase.IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This is null until assigned, because nothing here allocates a list.
        /// </summary>
        private System.Collections.Generic.List<RewardSpecialData> _arr_data;

        public M2C_REWARD_SPECIAL_INFO_GET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
                gs_PBMsgInfo.strMsgName = "M2C_REWARD_SPECIAL_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_REWARD_SPECIAL_INFO_GET);
                PBBase.CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "arr_data", true, true, RewardSpecialData.GetPBMsgInfo(), typeof(System.Collections.Generic.List<RewardSpecialData>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<RewardSpecialData> arr_data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the stored reference, which is null if the field was never set.
                return this._arr_data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._arr_data = value;
            }
        }
    }
}
