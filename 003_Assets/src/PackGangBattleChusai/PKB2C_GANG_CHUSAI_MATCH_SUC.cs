/*
 * Describes a reply message with a bool is_ok, an int32 err_id and a repeated string err_params,
 * numbered 1 to 3, and holds their values. GetPBMsgInfo builds the shared description once,
 * finishes it with AddFldInfoFinished and returns the cached object afterward.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackGangBattleChusai
{
public class PKB2C_GANG_CHUSAI_MATCH_SUC : IPBData
{
    static CPBMessageInfo gs_PBMsgInfo = null;

    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();

            gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
            gs_PBMsgInfo.strMsgName = "PKB2C_GANG_CHUSAI_MATCH_SUC";
            gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GANG_CHUSAI_MATCH_SUC);

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "is_ok", false, false, null, typeof(bool), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(2, "err_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                // Registered with List<string> as its type and PBDT_STRING as its data type, to
                // match the err_params list property.
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(3, "err_params", true, true, null, typeof(List<string>), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    /// <summary>
    /// Reading is_ok or err_id before a value is set throws InvalidOperationException, because both
    /// getters read .Value on a nullable.
    /// </summary>
    bool? _is_ok = null;
    public bool is_ok
    {
        get { return _is_ok.Value; }
        set { _is_ok = value; }
    }

    int? _err_id = null;
    public int err_id
    {
        get { return _err_id.Value; }
        set { _err_id = value; }
    }

    /// <summary>
    /// Starts null, not empty; unlike the scalar getters, reading it while unset returns null.
    /// </summary>
    List<string> _err_params = null;
    public List<string> err_params
    {
        get { return _err_params; }
        set { _err_params = value; }
    }
}
}
