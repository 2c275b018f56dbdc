/*
 * Describes a client request holding one string, unique_key, by lazily building and caching its
 * CPBMessageInfo. The property reads and writes the backing field directly.
 */
using System;
using PBBase;

namespace PackBestTeam
{  
public  class C2M_BEST_TEAM_KICKOUT_TEAM : PBBase.IPBData
{
    #region fld message info
    private static CPBMessageInfo gs_PBMsgInfo;
    private string _unique_key;
    public C2M_BEST_TEAM_KICKOUT_TEAM()
    {
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2M_BEST_TEAM_KICKOUT_TEAM";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_KICKOUT_TEAM);
            {
                // Registered with false as its fourth argument, unlike the title and code strings
                // of the change request.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(global::System.String), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    #endregion
    public global::System.String unique_key {
        get{
            // Null until assigned, since nothing initializes the backing field.
            return _unique_key;
        }
        set {
            _unique_key = value;
        }
    }
    #region init field
    #endregion
};
}
