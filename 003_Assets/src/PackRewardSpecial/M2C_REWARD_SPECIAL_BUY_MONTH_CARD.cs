/*
 * Describes another message without fields. GetPBMsgInfo fills a new descriptor with the package
 * name, message name and type only while gs_PBMsgInfo is still null. Every call returns the cached
 * descriptor.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackRewardSpecial {
    public class M2C_REWARD_SPECIAL_BUY_MONTH_CARD : PBBase.IPBData 
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public M2C_REWARD_SPECIAL_BUY_MONTH_CARD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRewardSpecial";
                gs_PBMsgInfo.strMsgName = "M2C_REWARD_SPECIAL_BUY_MONTH_CARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_REWARD_SPECIAL_BUY_MONTH_CARD);
                // This is called with an empty field list, since no AddFldInfo call precedes it.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
