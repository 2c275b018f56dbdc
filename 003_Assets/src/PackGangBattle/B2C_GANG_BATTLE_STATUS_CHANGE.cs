/*
 * Describes a message with no fields. GetPBMsgInfo sets only the package, message name and type to
 * create, finishes the description, caches it and returns the cached object on later calls.
 */
using PBBase;

namespace PackGangBattle
{
public class B2C_GANG_BATTLE_STATUS_CHANGE : IPBData
{
    static CPBMessageInfo gs_PBMsgInfo = null;

    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();

            gs_PBMsgInfo.strPkgName = "PackGangBattle";
            gs_PBMsgInfo.strMsgName = "B2C_GANG_BATTLE_STATUS_CHANGE";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_BATTLE_STATUS_CHANGE);

            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
}
}
