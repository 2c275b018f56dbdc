/*
 * Describes a message with no fields in PackGangBattleChusai. Its shared description is created on
 * the first GetPBMsgInfo call, finished with no fields added, and returned unchanged on every
 * later call.
 */
using PBBase;

namespace PackGangBattleChusai
{
public class C2PKB_GANG_CHUSAI_UNMATCH : IPBData
{
    static CPBMessageInfo gs_PBMsgInfo = null;

    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();

            gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
            gs_PBMsgInfo.strMsgName = "C2PKB_GANG_CHUSAI_UNMATCH";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_GANG_CHUSAI_UNMATCH);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
}
