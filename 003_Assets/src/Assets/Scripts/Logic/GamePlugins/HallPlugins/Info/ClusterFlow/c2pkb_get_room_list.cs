/*
 * Describes a request message that carries one unsigned 32-bit field, game_type. Its serialization
 * descriptor is built lazily: the first GetPBMsgInfo call fills a static CPBMessageInfo, and later
 * calls return that same instance.
 */
using System;

using PBBase;

namespace PackTeam
{
public class C2PKB_TEAM_GET_ROOM_LIST : IPBData
{
#region Get CPBMessageInfo Function
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PACKAGE_NAME";
        gs_PBMsgInfo.strMsgName = "C2PKB_TEAM_GET_ROOM_LIST_MSG_NAME";
        gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_TEAM_GET_ROOM_LIST);

        CPBFieldInfo stFldInfo;
    stFldInfo = new CPBFieldInfo((ushort)1, "game_type", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

        gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
#endregion
    public C2PKB_TEAM_GET_ROOM_LIST()
    {
    }
    
    // 0 game_type 游戏房间类型
    public UInt32 game_type
    {
        // Reading this before any assignment throws InvalidOperationException, because the backing
        // Nullable holds no value until it is set.
        get { return _game_type.Value; } 
        set { _game_type = value; }
    } 

    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<UInt32> _game_type;
}
}
