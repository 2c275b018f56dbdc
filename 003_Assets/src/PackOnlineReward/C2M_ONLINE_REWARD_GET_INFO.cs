/*
 * Describes a message with no fields: GetPBMsgInfo sets only package, name and type, closes the
 * empty field list, and caches the result for later calls.
 */
using PBBase;

namespace PackOnlineReward
{
    public class C2M_ONLINE_REWARD_GET_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134610);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(134646);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_ONLINE_REWARD_GET_INFO);
                // Called even though no fields were added, so this description is finished the
                // same way as the others.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
