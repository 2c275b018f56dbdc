/*
 * Pairs two integers, level_key and topn, as a message body. GetPBMsgInfo lazily builds and caches
 * its CPBMessageInfo, adding both int fields in order before sealing it. Each property wraps a
 * Nullable<int> backing field.
 */
using System;
using PBBase;

namespace PackBestTeam
{  
public  class level_key_info : PBBase.IPBData
{
    #region fld message info
    private static CPBMessageInfo gs_PBMsgInfo;
    private global::System.Nullable<int> _level_key;
    /// <summary>
    /// Both backing fields start with no value, so an unassigned integer can be told apart from
    /// zero.
    /// </summary>
    private global::System.Nullable<int> _topn;
    public level_key_info()
    {
    }
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "level_key_info";
            gs_PBMsgInfo.strPkgName = "PackBestTeam";
            gs_PBMsgInfo.tpCreateMsg = typeof(level_key_info);
            {
                // Uses the same arguments as top_n in the notice result message, apart from its
                // name.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "level_key", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            {
                CPBFieldInfo fldInfo = new CPBFieldInfo(2, "topn", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }
    #endregion
    public int level_key {
        get{
            // Throws InvalidOperationException if level_key was never set, since Nullable.Value
            // requires a value.
            return _level_key.Value;
        }
        set {
            _level_key = new global::System.Nullable<int>(value);
        }
    }
    public int topn {
        get{
            // The same rule applies: read topn only after assigning it.
            return _topn.Value;
        }
        set {
            _topn = new global::System.Nullable<int>(value);
        }
    }
    #region init field
    #endregion
};
}
