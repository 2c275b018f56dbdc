/*
 * Holds two strings a client sends, title and code. The lazily cached CPBMessageInfo describes
 * both fields to the message layer, and the properties pass straight through to reference fields
 * that stay null until set.
 */
using System;
using PBBase;

namespace PackBestTeam
{  
public  class C2M_BEST_TEAM_CHANGE_TITLE_OR_PASSWD : PBBase.IPBData
{
    #region fld message info
    private static CPBMessageInfo gs_PBMsgInfo;
    private string _title;
    private string _code;
    public C2M_BEST_TEAM_CHANGE_TITLE_OR_PASSWD()
    {
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2M_BEST_TEAM_CHANGE_TITLE_OR_PASSWD";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BEST_TEAM_CHANGE_TITLE_OR_PASSWD);
            {
                // Both string fields here pass true as the fourth constructor argument, where the
                // single string field of the kickout request passes false.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "title", false, true, null, typeof(global::System.String), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo = new CPBFieldInfo(2, "code", false, true, null, typeof(global::System.String), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            // Sealed once, after both fields are added. The null check above makes every later
            // call return this same object.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    #endregion
    public global::System.String title {
        get{
            // Returns null, not an empty string, when title was never assigned. Neither setter
            // checks its value.
            return _title;
        }
        set {
            _title = value;
        }
    }
    public global::System.String code {
        get{
            return _code;
        }
        set {
            _code = value;
        }
    }
    #region init field
    #endregion
};
}
