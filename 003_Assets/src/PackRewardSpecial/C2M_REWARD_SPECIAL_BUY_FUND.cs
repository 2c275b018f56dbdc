/*
 * Describes a message that carries no fields. GetPBMsgInfo builds its descriptor on the first call
 * and caches it in gs_PBMsgInfo, so later calls return that same instance.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackRewardSpecial {
    public class C2M_REWARD_SPECIAL_BUY_FUND : PBBase.IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public C2M_REWARD_SPECIAL_BUY_FUND()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
                gs_PBMsgInfo.strMsgName = "C2M_REWARD_SPECIAL_BUY_FUND";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_REWARD_SPECIAL_BUY_FUND);
                // The descriptor is closed with no field entries added, so it lists none.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
