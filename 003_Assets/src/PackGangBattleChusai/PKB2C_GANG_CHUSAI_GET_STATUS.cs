/*
 * Describes a message with two uint32 fields, status and match_start_time, numbered 1 and 2, and
 * holds their values. GetPBMsgInfo builds the shared description once and returns it on later
 * calls.
 */
using System;
using PBBase;

namespace PackGangBattleChusai
{
public class PKB2C_GANG_CHUSAI_GET_STATUS : IPBData
{
    static CPBMessageInfo gs_PBMsgInfo = null;

    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();

            gs_PBMsgInfo.strPkgName = "PackGangBattleChusai";
            gs_PBMsgInfo.strMsgName = "PKB2C_GANG_CHUSAI_GET_STATUS";
            gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_GANG_CHUSAI_GET_STATUS);

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(1, "status", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }

            {
                CPBFieldInfo pbFieldInfo = new CPBFieldInfo(2, "match_start_time", false, false, null, typeof(uint), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);
            }
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return gs_PBMsgInfo;
    }

    /// <summary>
    /// Nullable backing field: the getter reads .Value, so reading status before it has been set
    /// throws InvalidOperationException instead of returning 0.
    /// </summary>
    uint? _status = null;
    public uint status
    {
        get { return _status.Value; }
        set { _status = value; }
    }

    /// <summary>
    /// Behaves like status: it stays unset until assigned, and reading it earlier throws.
    /// </summary>
    uint? _match_start_time = null;
    public uint match_start_time
    {
        get { return _match_start_time.Value; }
        set { _match_start_time = value; }
    }
}
}
