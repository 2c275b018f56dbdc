/*
 * Describes an error message of three fields: two integers, req_op_code and info_id, and a list of
 * strings, info_params. GetPBMsgInfo lazily builds one schema holding fields 1 to 3 in declaration
 * order, finishes it with AddFldInfoFinished, and returns the same cached instance on every later
 * call.
 */
using System.Collections.Generic;
using PBBase;

namespace PackCommon {
public class V2C_COMMON_ERR : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;

    private int? _req_op_code;
    private int? _info_id;
    private List<string> _info_params;
    public int req_op_code
    {
        get
        {
            // Reading either integer before it is set throws, because .Value is taken on an empty
            // nullable.
            return this._req_op_code.Value;
        }
        set
        {
            this._req_op_code = (int?)value;
        }
    }
    public int info_id
    {
        get
        {
            return this._info_id.Value;
        }
        set
        {
            this._info_id = (int?)value;
        }
    }
    public List<string> info_params
    {
        get
        {
            // This stays null until a list is assigned, so readers must expect null when no list
            // was set.
            return this._info_params;
        }
        set
        {
            this._info_params = value;
        }
    }

    public V2C_COMMON_ERR ()
    {
        }

    public static CPBMessageInfo GetPBMsgInfo ()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "com.net.packet.common";
            gs_PBMsgInfo.strMsgName = "V2C_COMMON_ERR";
            gs_PBMsgInfo.tpCreateMsg = typeof(V2C_COMMON_ERR);
            CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "req_op_code", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            cPBFieldInfo = new CPBFieldInfo(2, "info_id", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            // As a list field it passes true for both the third and fourth flags, like
            // reward_double_wanfa_ids in the server-info reply.
            cPBFieldInfo = new CPBFieldInfo(3, "info_params", true, true, null, typeof(List<string>), 20, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return V2C_COMMON_ERR.gs_PBMsgInfo;
    }
}
}
