/*
 * Defines the per-room entry used inside the room list response, with two UInt32 fields,
 * child_game_type_id and team_num. Its descriptor is built once, on the first GetPBMsgInfo call
 * made either from here or during the response's own descriptor build, and is reused afterwards.
 */
using System;

using PBBase;

namespace PackTeam
{
/// <summary>
/// 房间详情
/// </summary>
public class room_info : IPBData
{
#region Get CPBMessageInfo Function
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PACKAGE_NAME";
        gs_PBMsgInfo.strMsgName = "ROOM_INFO_MSG_NAME";
        gs_PBMsgInfo.tpCreateMsg = typeof(room_info);

        CPBFieldInfo stFldInfo;
    stFldInfo = new CPBFieldInfo((ushort)1, "child_game_type_id", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     // Descriptor numbers start at 1 while the property comments count from 0, so team_num is
     // field 2 here and item 1 below.
     stFldInfo = new CPBFieldInfo((ushort)2, "team_num", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

        gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
#endregion
    public room_info()
    {
    }
    
    // 0 child_game_type_id 子游戏类型
    public UInt32 child_game_type_id
    {
        get { return _child_game_type_id.Value; } 
        set { _child_game_type_id = value; }
    } 

    // 1 team_num 战队数量
    public UInt32 team_num
    {
        // Throws if team_num was never set.
        get { return _team_num.Value; } 
        set { _team_num = value; }
    } 

    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<UInt32> _child_game_type_id;
    private System.Nullable<UInt32> _team_num;
}
}
