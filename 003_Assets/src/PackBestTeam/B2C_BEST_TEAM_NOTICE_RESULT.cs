/*
 * Carries an integer and a flag from server to client. GetPBMsgInfo lazily builds one shared
 * CPBMessageInfo naming the message, its package and its type. It then registers both fields
 * before sealing the description with AddFldInfoFinished.
 */
using System;
using PBBase;

namespace PackBestTeam
{  
public  class B2C_BEST_TEAM_NOTICE_RESULT : PBBase.IPBData
{
    #region fld message info
    private static CPBMessageInfo gs_PBMsgInfo;
    /// <summary>
    /// Nullable backing fields stay empty until a setter runs, so an unset value is distinct from
    /// zero or false.
    /// </summary>
    private global::System.Nullable<int> _top_n;
    private global::System.Nullable<bool> _is_stop;
    public B2C_BEST_TEAM_NOTICE_RESULT()
    {
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "B2C_BEST_TEAM_NOTICE_RESULT";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_BEST_TEAM_NOTICE_RESULT);
            {
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "top_n", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo = new CPBFieldInfo(2, "is_stop", false, false, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            // Runs only after both AddFldInfo calls. Later calls skip the whole block and return
            // the cached instance.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    #endregion
    public int top_n {
        get{
            // Reading before any assignment throws InvalidOperationException, because
            // Nullable.Value has no value to return.
            return _top_n.Value;
        }
        set {
            _top_n = new global::System.Nullable<int>(value);
        }
    }
    public bool is_stop {
        get{
            // The same rule holds here: read is_stop only after it has been set.
            return _is_stop.Value;
        }
        set {
            _is_stop = new global::System.Nullable<bool>(value);
        }
    }
    #region init field
    #endregion
};
}
