/*
 * Describes a message that holds one list of RewardSpecialParam entries. GetPBMsgInfo builds the
 * descriptor once, registering the list field with the element type's own descriptor, and caches
 * it. The arr_param property reads and writes that field's storage.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using PBBase;

namespace PackRewardSpecial {
    public class C2M_REWARD_SPECIAL_INFO_GET : PBBase.IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// This stays null until something assigns it, because the constructor does not create a
        /// list.
        /// </summary>
        private System.Collections.Generic.List<RewardSpecialParam> _arr_param;

        public C2M_REWARD_SPECIAL_INFO_GET()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
                gs_PBMsgInfo.strMsgName = "C2M_REWARD_SPECIAL_INFO_GET";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_REWARD_SPECIAL_INFO_GET);
                // Calling RewardSpecialParam.GetPBMsgInfo here builds that descriptor first if it
                // does not exist yet.
                PBBase.CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "arr_param", true, true, RewardSpecialParam.GetPBMsgInfo(), typeof(System.Collections.Generic.List<RewardSpecialParam>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<RewardSpecialParam> arr_param
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._arr_param;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The given reference is stored as is, so later changes to that list show through
                // this message.
                this._arr_param = value;
            }
        }
    }
}
