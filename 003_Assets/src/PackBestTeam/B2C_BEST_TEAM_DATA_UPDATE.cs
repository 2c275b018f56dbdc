/*
 * Describes a message with no fields: it lazily builds and caches one CPBMessageInfo holding the
 * message name, its package and the type to instantiate.
 */
using PBBase;

namespace PackBestTeam
{  
public  class B2C_BEST_TEAM_DATA_UPDATE : PBBase.IPBData
{
    #region fld message info
    private static CPBMessageInfo gs_PBMsgInfo;
    public B2C_BEST_TEAM_DATA_UPDATE()
    {
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "B2C_BEST_TEAM_DATA_UPDATE";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_BEST_TEAM_DATA_UPDATE);
            // No AddFldInfo call comes before this, so the description is sealed with an empty
            // field list.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    #endregion

};
}
