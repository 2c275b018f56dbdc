/*
 * Defines a one-field request message whose only field, child_game_type_id, is described as field
 * number 1 of type UInt32. The descriptor is built on the first GetPBMsgInfo call and cached in a
 * static.
 */
using System;

using PBBase;

namespace PackTeam
{
public class C2PKB_TEAM_GET_TEAM_LIST : IPBData
{
#region Get CPBMessageInfo Function
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PACKAGE_NAME";
        gs_PBMsgInfo.strMsgName = "C2PKB_TEAM_GET_TEAM_LIST_MSG_NAME";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_TEAM_GET_TEAM_LIST);

        CPBFieldInfo stFldInfo;
    stFldInfo = new CPBFieldInfo((ushort)1, "child_game_type_id", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

        gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
#endregion
    public C2PKB_TEAM_GET_TEAM_LIST()
    {
    }
    
    // 0 child_game_type_id 队长子游戏类型(通过该字段获取java服群)
    public UInt32 child_game_type_id
    {
        // Nullable.Value throws if the field was never set, so child_game_type_id must be assigned
        // before anything reads it.
        get { return _child_game_type_id.Value; } 
        set { _child_game_type_id = value; }
    } 

    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<UInt32> _child_game_type_id;
}
}
