/*
 * Describes a message with no fields by lazily building a CPBMessageInfo that holds only its name,
 * its package and the type to instantiate.
 */
using PBBase;

namespace PackBestTeam
{  
public  class M2C_BEST_TEAM_DISBAND_TEAM : PBBase.IPBData
{
    #region fld message info
    private static CPBMessageInfo gs_PBMsgInfo;
    public M2C_BEST_TEAM_DISBAND_TEAM()
    {
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "M2C_BEST_TEAM_DISBAND_TEAM";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BEST_TEAM_DISBAND_TEAM);
            // Sealed with no fields added. Later calls reuse the cached description.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    #endregion

};
}
