/*
 * Defines a team's detail record: scalar identifiers and counters, a nested list of team_member
 * entries, and two optional values. GetPBMsgInfo lazily builds and caches a descriptor of nine
 * fields numbered 1 through 9, requesting team_member's descriptor along the way. Most properties
 * unwrap a Nullable backing field and throw when read unset. robot_next_refresh_time and
 * captain_income_multi instead expose the Nullable itself, so callers can test for absence.
 */
using System;

using System.Collections.Generic;
using PBBase;

namespace PackTeam
{
/// <summary>
///战队详细信息
/// </summary>
public class team_detail_info : IPBData
{
#region Get CPBMessageInfo Function
    public static CPBMessageInfo GetPBMsgInfo()
    {
        if (gs_PBMsgInfo == null)
        {
        // The steps run in this order: create the static, set its package name, message name and
        // type, add each field, then finish with AddFldInfoFinished before returning.
        gs_PBMsgInfo = new CPBMessageInfo();
        gs_PBMsgInfo.strPkgName = "PACKAGE_NAME";
        gs_PBMsgInfo.strMsgName = "TEAM_DETAIL_INFO_MSG_NAME";
        gs_PBMsgInfo.tpCreateMsg = typeof(team_detail_info);

        CPBFieldInfo stFldInfo;
    stFldInfo = new CPBFieldInfo((ushort)1, "child_game_type_id", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     stFldInfo = new CPBFieldInfo((ushort)2, "id", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     // captain_gcid is the only 64-bit field, so both its CLR type and its datatype code differ
     // from the UInt32 fields around it.
     stFldInfo = new CPBFieldInfo((ushort)3, "captain_gcid", (bool)false, false, null, typeof(UInt64), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT64, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     stFldInfo = new CPBFieldInfo((ushort)4, "total_fc", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     stFldInfo = new CPBFieldInfo((ushort)5, "status", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     // members is the only nested-message field; its descriptor comes from
     // team_member.GetPBMsgInfo(), which is called during this build.
     stFldInfo = new CPBFieldInfo((ushort)6, "members", (bool)true, true, team_member.GetPBMsgInfo(), typeof(List<team_member>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     // Unlike the other UInt32 fields, this one has the second flag set, as captain_income_multi
     // does. Both are exposed as Nullable properties, so a reader gets null instead of an
     // exception.
     stFldInfo = new CPBFieldInfo((ushort)7, "robot_next_refresh_time", (bool)false, true, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     stFldInfo = new CPBFieldInfo((ushort)8, "is_code", (bool)false, false, null, typeof(UInt32), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT32, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

     // captain_income_multi is the only float field and is described with PBDT_FLOAT.
     stFldInfo = new CPBFieldInfo((ushort)9, "captain_income_multi", (bool)false, true, null, typeof(float), (int)PBBase.PBMSG_DATATYPE.PBDT_FLOAT, false, false);
    gs_PBMsgInfo.AddFldInfo(stFldInfo);

        gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
#endregion
    public team_detail_info()
    {
    }
    
    // 0 child_game_type_id 子游戏id
    public UInt32 child_game_type_id
    {
        get { return _child_game_type_id.Value; } 
        set { _child_game_type_id = value; }
    } 

    // 1 id 战队id
    public UInt32 id
    {
        get { return _id.Value; } 
        set { _id = value; }
    } 

    // 2 captain_gcid 队长游戏中唯一id
    public UInt64 captain_gcid
    {
        get { return _captain_gcid.Value; } 
        set { _captain_gcid = value; }
    } 

    // 3 total_fc 战队所有成员总战力
    public UInt32 total_fc
    {
        get { return _total_fc.Value; } 
        set { _total_fc = value; }
    } 

    // 4 status 战队状态 0=开局 1=结局
    public UInt32 status
    {
        // The comment above lists 0 and 1 as the status values, but the setter stores any UInt32
        // without checking.
        get { return _status.Value; } 
        set { _status = value; }
    } 

    // 5 members 战队成员角色信息
    public List<team_member> members
    {
        get { return _members; } 
        set { _members = value; }
    } 

    // 6 robot_next_refresh_time 游戏中战队机器人下次刷新时间(单位秒)
    public System.Nullable<UInt32> robot_next_refresh_time
    {
        // Returns null when unset rather than throwing, unlike the UInt32 properties above.
        get { return _robot_next_refresh_time; } 
        set { _robot_next_refresh_time = value; }
    } 

    // 7 is_code 是否观战码开放 1-开放 0-不开放
    public UInt32 is_code
    {
        // Only 0 and 1 are described above; other values are stored unchecked, and reading before
        // setting throws.
        get { return _is_code.Value; } 
        set { _is_code = value; }
    } 

    // 8 captain_income_multi 队长分成比例
    public System.Nullable<float> captain_income_multi
    {
        get { return _captain_income_multi; } 
        set { _captain_income_multi = value; }
    } 

    private static CPBMessageInfo gs_PBMsgInfo;

    private System.Nullable<UInt32> _child_game_type_id;
    private System.Nullable<UInt32> _id;
    private System.Nullable<UInt64> _captain_gcid;
    private System.Nullable<UInt32> _total_fc;
    private System.Nullable<UInt32> _status;
    private List<team_member> _members;
    private System.Nullable<UInt32> _robot_next_refresh_time;
    private System.Nullable<UInt32> _is_code;
    private System.Nullable<float> _captain_income_multi;
}
}
