/*
 * Client-side state and network handling for the player's gang: OnAppInit maps each gang server
 * opcode to a private Recv handler, and the public Send methods build the matching request and
 * send it through PluginApp.network. Replies and pushes update shared fields (GangInfo,
 * GangMembers, RoleGangInfo, ApplyList, the gang and search lists, the log cache) and then raise
 * events so views can redraw. Two request/response pairs depend on call order, because the request
 * records a field that the reply handler reads: SendGetTeamList sets searchFlag and SendGetGangLog
 * sets logtype. The updateMainNotify and updateMemberNotify methods turn this state into two
 * left-side badges on GangPanel.
 */
using entity;
using JLSGUbWRWlHBPFk832;
using System;
using System.Collections;
using System.Collections.Generic;

public class GangModel : Model
{
    /// <summary>
    /// Used for the chat panel and other-gang info display in RecvChatCmd and RecvGetOtherGangInfo,
    /// so it must be assigned before those replies arrive.
    /// </summary>
    public GangControl control;
    public event Action OnGetGangList;
    public event Action OnGetSearchList;
    public event Action OnGetRoleGangInfo;
    public event Action OnGangInfoUpdata;
    public event Action OnGangApplyResp;
    /// <summary>
    /// Raised by RecvDonateGang with the experience before and after the donation.
    /// </summary>
    public event Action<int, int> OnDoanteResp;
    public event Action OnGangCmdFreeLeftUpdate;
    /// <summary>
    /// Raised for every online-status push, even one for a character who is not in GangMembers,
    /// with the full gcid and the new status.
    /// </summary>
    public event Action<ulong, bool> OnChOnlineStatusUpdate;
    public event Action OnLevelUp;
    public event Action OnLeaveGang;
    public event Action OnLogUpdate;
    /// <summary>
    /// Set by RecvGetGangInfo (0 when the reply omits it) and by RecvGangCmdFreeLeft.
    /// </summary>
    public int gang_cmd_free_left;
    /// <summary>
    /// Points at the GangMembers entry whose id equals the local role id, so copies made in place
    /// by UpdateOneMember also show up here.
    /// </summary>
    public GangMember RoleGangInfo;
    public Gang GangInfo = new Gang();
    /// <summary>
    /// Null after LeaveGang; every reader in this class checks for null, and AddOneMember creates
    /// the list again when needed.
    /// </summary>
    public List<GangMember> GangMembers;
    public List<GangJoinApply> ApplyList = new List<GangJoinApply>();
    public Hashtable vipmaxdonte;
    public int Totalgangnum;
    /// <summary>
    /// Page id from the last non-search list reply.
    /// </summary>
    public int CurPageId;
    /// <summary>
    /// Grows page by page in RecvGetTeamList; gang.index numbers entries across all loaded pages.
    /// </summary>
    public List<Gang> Ganglist = new List<Gang>();
    public List<Gang> SearchList = new List<Gang>();
    public bool haveclickjiren;
    /// <summary>
    /// Log entries cached per log type; each reply replaces the list for the type recorded by the
    /// most recent SendGetGangLog.
    /// </summary>
    public Dictionary<int, List<GangLogInfo>> ganglogDic = new Dictionary<int, List<GangLogInfo>>();
    /// <summary>
    /// Titles of gangs that refused the player while the gang view was closed; a non-empty list
    /// keeps the member badge lit.
    /// </summary>
    public List<string> rejectGangname = new List<string>();
    public string acceptGangName = "";
    /// <summary>
    /// Set when the player is kicked outside the gang view; it keeps the member badge lit even
    /// though gang_id is then 0.
    /// </summary>
    public bool kickFlag;
    public bool ZhudianNotifyFlag;
    /// <summary>
    /// True while the last list request carried a title, so RecvGetTeamList fills SearchList
    /// instead of Ganglist.
    /// </summary>
    private bool searchFlag;
    /// <summary>
    /// Records the kind of modification last sent: 1 for the notice, 2 for the join mode, 3 for the
    /// name.
    /// </summary>
    private int changetype;
    private int logtype;
    public override void OnAppInit()
    {
        // Each registration pairs a server opcode with its handler and the packet type it is
        // parsed into; handlers get the parsed packet as object and cast it back.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_JOIN_APPLY, RecvJoinTeam, typeof(PackGang.B2C_GANG_JOIN_APPLY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_MEMBER_LEAVE, RecvLeaveGang, typeof(PackGang.B2C_GANG_MEMBER_LEAVE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_KICKOUT_MEMBER, RecvKickMember, typeof(PackGang.B2C_GANG_KICKOUT_MEMBER));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_APPOINT_JOB, RecvAppointMember, typeof(PackGang.B2C_GANG_APPOINT_JOB));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_CREATE, RecvBuildGang, typeof(PackGang.B2C_GANG_CREATE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_ACCEPT_APPLY, RecvAcceptApply, typeof(PackGang.B2C_GANG_ACCEPT_APPLY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_REFUSE_APPLY, RecvRejectApply, typeof(PackGang.B2C_GANG_REFUSE_APPLY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_DELETE_JOIN_APPLY, RecvCancelApply, typeof(PackGang.B2C_GANG_DELETE_JOIN_APPLY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_CMD, RecvChatCmd, typeof(PackGang.B2C_GANG_CMD));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_CHANGE_BADGE, RecvChangeBage, typeof(PackGang.M2C_GANG_CHANGE_BADGE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_GET_GANG_LIST, RecvGetTeamList, typeof(PackGang.B2C_GANG_GET_GANG_LIST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_MODIFY_DATA, RecvChangeGangInfo, typeof(PackGang.B2C_GANG_MODIFY_DATA));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_GANG_DONATE, RecvDonateGang, typeof(PackGang.M2C_GANG_DONATE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_MEMBER_UPDATE_ATTRIB, RecvMemerUpdate, typeof(PackGang.B2C_GANG_MEMBER_UPDATE_ATTRIB));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_UPDATE_ATTRIB, RecvAttribUpdate, typeof(PackGang.B2C_GANG_UPDATE_ATTRIB));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_JIREN_APPLY, RecvJiRenLeader, typeof(PackGang.B2C_GANG_JIREN_APPLY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_UPGRADE_LEVEL, RecvShengji, typeof(PackGang.B2C_GANG_UPGRADE_LEVEL));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_APPLY_DENY_ALL, RecvRejectAll, typeof(PackGang.B2C_GANG_APPLY_DENY_ALL));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_UPGRADE_VIP, RecvSetVip, typeof(PackGang.B2C_GANG_UPGRADE_VIP));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_SIMPLE_INFO, RecvGetOtherGangInfo, typeof(PackGang.B2C_GANG_SIMPLE_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_GET_SELF_GANG_INFO, RecvGetGangInfo, typeof(PackGang.B2C_GANG_GET_SELF_GANG_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_LOG_GET, RecvGetGangLog, typeof(PackGangLog.B2C_GANG_LOG_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_CMD_FREE_LEFT, RecvGangCmdFreeLeft, typeof(PackGang.B2C_GANG_CMD_FREE_LEFT));
        // This registration passes only the packet type, unlike the opcode-based ones above.
        OpcodeMap.AddCallback(typeof(PackCharacter.M2C_CHARACTER_OTHER_ONLINE_STATUS), RecvChOnlineStatusUpdate);
        // Both badges depend on IsFuncOpen(23), so they are recomputed whenever the set of open
        // functions changes.
        PluginMM.func_open.model.OpenChangeEvent += updateMainNotify;
        PluginMM.func_open.model.OpenChangeEvent += updateMemberNotify;
    }
    public override void OnRestart()
    {
        // Resets only the current gang, member list and log cache; lists, flags and pending-notice
        // state stay as they were.
        GangInfo = new Gang();
        GangMembers = new List<GangMember>();
        ganglogDic.Clear();
    }
    public GangBadge GetBageinfo(int bageid)
    {
        // Indexes DB.GangBadgeMap directly with the given id, with no check that the id exists.
        return DB.GangBadgeMap[bageid];
    }
    /// <summary>
    /// Linear search by the int member id; returns null when the list is null or no entry matches.
    /// </summary>
    public GangMember GetGangmemberById(int id)
    {
        if (GangMembers != null)
        {
            for (int i = 0; i < GangMembers.Count; i++)
            {
                if (GangMembers[i].id == id)
                {
                    return GangMembers[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Same search as GetGangmemberById, but it matches the 64-bit gcid field instead of id.
    /// </summary>
    public GangMember GetMemberInfo(ulong gcid)
    {
        if (GangMembers != null)
        {
            for (int i = 0; i < GangMembers.Count; i++)
            {
                if (GangMembers[i].gcid == gcid)
                {
                    return GangMembers[i];
                }
            }
        }
        return null;
    }
    private void LeaveGang()
    {
        Log.LogInfo(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331468));
        // Clearing gang_id makes the two notify calls below treat the player as gangless, so the
        // member badge then stays lit only if kickFlag is set.
        PluginMM.role.model.role.gang_id = 0;
        PluginMM.gang.model.GangMembers = null;
        updateMainNotify();
        updateMemberNotify();
    }
    public void SetMainNotify()
    {
        // The main badge is lit when either the local donation hint or the gang skill model's
        // skill_notify is set.
        bool flag = !ZhudianNotifyFlag && !PluginMM.gangskill.model.skill_notify;
        if (flag)
        {
            GangPanel.AddLeftFlags(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330952), false);
        }
        else
        {
            GangPanel.AddLeftFlags(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330952), true);
        }
    }
    public void updateMainNotify()
    {
        // Reset first, so the flag is true only when every check below passes on this call.
        ZhudianNotifyFlag = false;
        if (PluginMM.func_open.IsFuncOpen(23) && PluginMM.role.model.role.gang_id != 0)
        {
            int equipId = 21011401;
            // The hint applies only while the player holds at least one item with id 21011401.
            int equipNum = PluginMM.packageControl.model.GetEquipNumberByID(equipId, false);
            if (equipNum > 0)
            {
                DateTime dateTime = TimeUtils.GetServerTimeAsDateTime();
                DateTime today = dateTime.Date;
                // The stored donate count counts only when the last donation stamp falls on
                // today's server date. Example: last donation yesterday gives donateNum 0, which
                // is below 9000, so the hint is set.
                dateTime = TimeUtils.GetTimeFromStamp((long)GangInfo.last_donate_equip_time);
                DateTime donateDay = dateTime.Date;
                int donateNum = 0;
                if (today == donateDay)
                {
                    donateNum = GangInfo.today_donate_equip_num;
                }
                if (donateNum < 9000)
                {
                    ZhudianNotifyFlag = true;
                }
            }
        }
        // Pushes the result to the panel together with the skill model's flag.
        SetMainNotify();
    }
    public void updateMemberNotify()
    {
        // With function 23 closed the badge is cleared and nothing else is checked.
        if (!PluginMM.func_open.IsFuncOpen(23))
        {
            GangPanel.AddLeftFlags(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28182), false);
            return;
        }
        // A player with no gang gets no badge unless the kick notice is still pending.
        if (PluginMM.role.model.role.gang_id == 0 && !kickFlag)
        {
            GangPanel.AddLeftFlags(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28182), false);
            return;
        }
        bool flag = false;
        // Pending applications light the badge only when the role's gang_job is 1.
        if (RoleGangInfo != null && RoleGangInfo.gang_job == 1 && ApplyList.Count > 0)
        {
            flag = true;
        }
        // Notices recorded while the gang view was closed (accepted, refused or kicked) also light
        // the badge until they are cleared elsewhere.
        if (acceptGangName != "" || rejectGangname.Count != 0 || kickFlag)
        {
            flag = true;
        }
        GangPanel.AddLeftFlags(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28182), flag);
    }
    /// <summary>
    /// Adds a member from a server packet, ignoring null input and ids already in the list, then
    /// raises OnGangInfoUpdata.
    /// </summary>
    private void AddOneMember(PackGang.GangMemberData memberinfo)
    {
        if (memberinfo == null)
        {
            return;
        }
        if (GangMembers == null)
        {
            GangMembers = new List<GangMember>();
        }
        if (GangMembers.Find((GangMember x) => x.id == memberinfo.id) != null)
        {
            return;
        }
        GangMember gangMember = new GangMember();
        // Field values are copied from the protobuf object into a new GangMember, so the list does
        // not hold the packet object.
        ConvertUtils.CopyProbufFields<PackGang.GangMemberData, GangMember>(memberinfo, gangMember);
        GangMembers.Add(gangMember);
        // Keeps RoleGangInfo pointing at the local player's entry when that player is the one
        // added.
        if (gangMember.id == PluginMM.role.model.role.id)
        {
            RoleGangInfo = gangMember;
        }
        if (OnGangInfoUpdata != null)
        {
            OnGangInfoUpdata();
        }
    }
    /// <summary>
    /// Removes the first entry with the given id; OnGangInfoUpdata is raised even when no entry
    /// matched.
    /// </summary>
    private void DelOneMember(int cid)
    {
        if (GangMembers == null)
        {
            return;
        }
        for (int i = 0; i < GangMembers.Count; i++)
        {
            if (GangMembers[i].id == cid)
            {
                GangMembers.Remove(GangMembers[i]);
                break;
            }
        }
        if (OnGangInfoUpdata != null)
        {
            OnGangInfoUpdata();
        }
    }
    /// <summary>
    /// Copies new values over an existing member with the same id, or appends a new one; it raises
    /// no event, leaving that to the caller after a batch.
    /// </summary>
    private void UpdateOneMember(PackGang.GangMemberData memberinfo)
    {
        if (GangMembers == null)
        {
            return;
        }
        bool found = false;
        for (int i = 0; i < GangMembers.Count; i++)
        {
            if (GangMembers[i].id == memberinfo.id)
            {
                ConvertUtils.CopyProbufFields<PackGang.GangMemberData, GangMember>(memberinfo, GangMembers[i]);
                found = true;
                break;
            }
        }
        if (found)
        {
            return;
        }
        GangMember gangMember = new GangMember();
        ConvertUtils.CopyProbufFields<PackGang.GangMemberData, GangMember>(memberinfo, gangMember);
        GangMembers.Add(gangMember);
    }
    /// <summary>
    /// Merges a gang packet into GangInfo and replaces the member and application lists only when
    /// the packet carries them; sendevent false lets the caller raise its own event instead.
    /// </summary>
    private void updateGanginfo(PackGang.GangData ganginfodata, bool sendevent = true)
    {
        // The level check runs before the copy below overwrites GangInfo.level. Example: stored
        // level 9 and incoming level 10 triggers a gang skill request; stored 10 and incoming 11
        // does not.
        if (ganginfodata.level.HasValue && GangInfo.level < 10 && ganginfodata.level.Value >= 10)
        {
            PluginMM.gangskill.model.SendGetGangSkill();
        }
        ConvertUtils.CopyProbufFields<PackGang.GangData, Gang>(ganginfodata, GangInfo);
        if (ganginfodata.arr_member != null)
        {
            // A present member array replaces the whole list, so members missing from the packet
            // are dropped.
            GangMembers = new List<GangMember>();
            for (int i = 0; i < ganginfodata.arr_member.Count; i++)
            {
                GangMember gangMember = new GangMember();
                ConvertUtils.CopyProbufFields<PackGang.GangMemberData, GangMember>(ganginfodata.arr_member[i], gangMember);
                GangMembers.Add(gangMember);
                if (gangMember.id == PluginMM.role.model.role.id)
                {
                    RoleGangInfo = gangMember;
                }
            }
        }
        if (ganginfodata.arr_join_apply != null)
        {
            // The application list is rebuilt only when present, and the member badge is refreshed
            // because pending applications affect it.
            ApplyList = new List<GangJoinApply>();
            for (int i = 0; i < ganginfodata.arr_join_apply.Count; i++)
            {
                GangJoinApply gangJoinApply = new GangJoinApply();
                ConvertUtils.CopyProbufFields<PackGang.JoinApply, GangJoinApply>(ganginfodata.arr_join_apply[i], gangJoinApply);
                ApplyList.Add(gangJoinApply);
            }
            updateMemberNotify();
        }
        // Refreshed on every update since last_donate_equip_time and today_donate_equip_num may
        // have changed.
        updateMainNotify();
        if (!sendevent)
        {
            return;
        }
        if (OnGangInfoUpdata != null)
        {
            OnGangInfoUpdata();
        }
    }
    public void SendGetGangInfo()
    {
        PackGang.C2B_GANG_GET_SELF_GANG_INFO req = new PackGang.C2B_GANG_GET_SELF_GANG_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_GET_SELF_GANG_INFO, req);
    }
    /// <summary>
    /// Reply to SendGetGangInfo; it updates state without raising OnGangInfoUpdata and raises
    /// OnGetRoleGangInfo instead.
    /// </summary>
    private void RecvGetGangInfo(object obj)
    {
        PackGang.B2C_GANG_GET_SELF_GANG_INFO resp = obj as PackGang.B2C_GANG_GET_SELF_GANG_INFO;
        PluginMM.gang.model.gang_cmd_free_left = resp.gang_cmd_free_left ?? 0;
        if (resp.has_apply_jiren.HasValue)
        {
            // haveclickjiren is only changed when the reply includes the field.
            haveclickjiren = resp.has_apply_jiren.Value;
        }
        updateGanginfo(resp.gang_info, sendevent: false);
        if (OnGetRoleGangInfo != null)
        {
            OnGetRoleGangInfo();
        }
    }
    public void SendChatCmd(string text)
    {
        PackGang.C2B_GANG_CMD req = new PackGang.C2B_GANG_CMD();
        req.chat_content = text;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_CMD, req);
    }
    /// <summary>
    /// Any gang command reply shows a tip and closes the chat panel through control.
    /// </summary>
    private void RecvChatCmd(object obj)
    {
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331492)));
        control.ShowChatPanel(false);
    }
    /// <summary>
    /// A non-empty title switches the reply to search mode; the page id is sent as a byte, so only
    /// 0 to 255 fit, and showall becomes 1 or 0.
    /// </summary>
    public void SendGetTeamList(int pageid, bool showall = false, string title = "")
    {
        PackGang.C2B_GANG_GET_GANG_LIST req = new PackGang.C2B_GANG_GET_GANG_LIST();
        req.page_id = (byte)pageid;
        req.is_show_all = showall ? (byte)1 : (byte)0;
        if (title != "")
        {
            searchFlag = true;
        }
        else
        {
            searchFlag = false;
        }
        req.title = title;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_GET_GANG_LIST, req);
    }
    private void RecvGetTeamList(object obj)
    {
        PackGang.B2C_GANG_GET_GANG_LIST resp = obj as PackGang.B2C_GANG_GET_GANG_LIST;
        // Numbering continues from the entries already loaded. Example: with 20 gangs already in
        // Ganglist, a page of 10 gets indexes 21 to 30.
        int startCount = Ganglist.Count;
        Totalgangnum = resp.total_count.Value;
        // The reply is sorted by the flag of the most recent SendGetTeamList call, not by anything
        // in the packet.
        if (!searchFlag)
        {
            // Browsing also empties any earlier search results.
            SearchList.Clear();
            CurPageId = resp.page_id.Value;
            for (int i = 0; i < resp.arr_gang.Count; i++)
            {
                Gang gang = new Gang();
                ConvertUtils.CopyProbufFields<PackGang.GangSimpleData, Gang>(resp.arr_gang[i], gang);
                gang.index = startCount + i + 1;
                Ganglist.Add(gang);
            }
            if (OnGetGangList != null)
            {
                OnGetGangList();
            }
        }
        else
        {
            SearchList.Clear();
            for (int i = 0; i < resp.arr_gang.Count; i++)
            {
                Gang gang = new Gang();
                ConvertUtils.CopyProbufFields<PackGang.GangSimpleData, Gang>(resp.arr_gang[i], gang);
                // Search results are numbered from 1 and replace the previous search.
                gang.index = i + 1;
                SearchList.Add(gang);
            }
            if (OnGetSearchList != null)
            {
                OnGetSearchList();
            }
        }
    }
    /// <summary>
    /// checkFlag becomes is_direct_join 1 or 0; type is sent as a byte.
    /// </summary>
    public void SendBuildGang(int type, string name, bool checkFlag, int bagdid)
    {
        PackGang.C2M_GANG_CREATE req = new PackGang.C2M_GANG_CREATE();
        req.is_direct_join = checkFlag ? (byte)1 : (byte)0;
        req.title = name;
        req.type = (byte)type;
        req.badge_id = bagdid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GANG_CREATE, req);
    }
    /// <summary>
    /// After a successful create, the full gang state is requested so RecvGetGangInfo fills
    /// GangInfo and the member list.
    /// </summary>
    private void RecvBuildGang(object obj)
    {
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331536)));
        PluginMM.gang.BuildSucess();
        SendGetGangInfo();
    }
    public void SendChangeBage(int bagdid)
    {
        PackGang.C2B_GANG_CHANGE_BADGE req = new PackGang.C2B_GANG_CHANGE_BADGE();
        req.badge_id = bagdid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_CHANGE_BADGE, req);
    }
    private void RecvChangeBage(object obj)
    {
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331584)));
    }
    /// <summary>
    /// Marks every matching entry in both the browse list and the search list with the join state,
    /// then raises OnGetGangList for either list.
    /// </summary>
    private void updateGanglist(int gangid, int isjoin)
    {
        for (int i = 0; i < Ganglist.Count; i++)
        {
            if (Ganglist[i].id == gangid)
            {
                Ganglist[i].is_join = isjoin;
            }
        }
        if (SearchList != null)
        {
            for (int i = 0; i < SearchList.Count; i++)
            {
                if (SearchList[i].id == gangid)
                {
                    SearchList[i].is_join = isjoin;
                }
            }
        }
        if (OnGetGangList != null)
        {
            OnGetGangList();
        }
    }
    public void SendJoinTeam(int gangid)
    {
        PackGang.C2B_GANG_JOIN_APPLY req = new PackGang.C2B_GANG_JOIN_APPLY();
        req.gang_id = gangid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_JOIN_APPLY, req);
    }
    /// <summary>
    /// Replies with is_success other than 1 are dropped, including OnGangApplyResp.
    /// </summary>
    private void RecvJoinTeam(object obj)
    {
        PackGang.B2C_GANG_JOIN_APPLY resp = obj as PackGang.B2C_GANG_JOIN_APPLY;
        if (resp.is_success != 1)
        {
            return;
        }
        // Without direct join, only the local applicant reacts: it sees a tip and its list entry
        // is marked as applied (1).
        if (resp.is_direct_join != 1)
        {
            if (resp.cid == PluginMM.role.model.role.id)
            {
                BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331690)));
                updateGanglist(resp.gang_id, 1);
            }
        }
        else if (resp.cid == PluginMM.role.model.role.id)
        {
            // The local player joined directly: old gang data is discarded and the full state is
            // requested.
            GangInfo = new Gang();
            PluginMM.gang.BuildSucess();
            SendGetGangInfo();
        }
        else
        {
            // Another player joined directly: the member is added from the packet and announced in
            // chat by nick from the list.
            AddOneMember(resp.member);
            GangMember gangmemberById = GetGangmemberById(resp.cid.Value);
            PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331646), new object[1] { gangmemberById.nick }));
        }
        if (OnGangApplyResp != null)
        {
            OnGangApplyResp();
        }
    }
    public void SendCancelApply(int gangid)
    {
        PackGang.C2B_GANG_DELETE_JOIN_APPLY req = new PackGang.C2B_GANG_DELETE_JOIN_APPLY();
        req.gang_id = gangid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_DELETE_JOIN_APPLY, req);
    }
    private void RecvCancelApply(object obj)
    {
        PackGang.B2C_GANG_DELETE_JOIN_APPLY resp = obj as PackGang.B2C_GANG_DELETE_JOIN_APPLY;
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331734)));
        // The list entry for that gang goes back to not applied (0).
        updateGanglist(resp.gang_id, 0);
    }
    public void SendAcceptApply(int applyid)
    {
        PackGang.C2B_GANG_ACCEPT_APPLY req = new PackGang.C2B_GANG_ACCEPT_APPLY();
        req.applier_cid = applyid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_ACCEPT_APPLY, req);
    }
    private void RecvAcceptApply(object obj)
    {
        PackGang.B2C_GANG_ACCEPT_APPLY resp = obj as PackGang.B2C_GANG_ACCEPT_APPLY;
        // When someone else was accepted, this client is a current member and only adds and
        // announces the newcomer.
        if (resp.applier_cid != PluginMM.role.model.role.id)
        {
            AddOneMember(resp.member);
            GangMember gangmemberById = GetGangmemberById(resp.applier_cid);
            PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331646), new object[1] { gangmemberById.nick }));
            return;
        }
        // The local player was accepted: the full state is requested from the server.
        SendGetGangInfo();
        if (!PluginMM.gang.isInGangView())
        {
            // Outside the gang view the acceptance is kept as a pending notice; earlier refusal
            // and kick notices are dropped so only it remains.
            rejectGangname.Clear();
            kickFlag = false;
            acceptGangName = PluginMM.gang.model.GangInfo.title;
            updateMemberNotify();
        }
        else
        {
            // Inside the gang view the UI switches right away instead of keeping a notice.
            PluginMM.gang.BuildSucess();
        }
    }
    public void SendRejectApply(int applyid)
    {
        PackGang.C2B_GANG_REFUSE_APPLY req = new PackGang.C2B_GANG_REFUSE_APPLY();
        req.applier_cid = applyid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_REFUSE_APPLY, req);
    }
    private void RecvRejectApply(object obj)
    {
        PackGang.B2C_GANG_REFUSE_APPLY resp = obj as PackGang.B2C_GANG_REFUSE_APPLY;
        // Refusal replies for other applicants are ignored.
        if (resp.applier_cid != PluginMM.role.model.role.id)
        {
            return;
        }
        if (!PluginMM.gang.isInGangView())
        {
            // Outside the gang view, the refusing gang's title is kept for the member badge.
            rejectGangname.Add(resp.gang_title);
            updateMemberNotify();
        }
        else
        {
            updateGanglist(resp.gang_id, 0);
            BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331000), new object[1] { resp.gang_title }));
        }
    }
    public void SendAppointMember(int job, int playerid)
    {
        PackGang.C2B_GANG_APPOINT_JOB req = new PackGang.C2B_GANG_APPOINT_JOB();
        req.gang_job = job;
        req.member_cid = playerid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_APPOINT_JOB, req);
    }
    private void RecvAppointMember(object obj)
    {
        PackGang.B2C_GANG_APPOINT_JOB resp = obj as PackGang.B2C_GANG_APPOINT_JOB;
        GangMember gangmemberById = GetGangmemberById(resp.member_cid);
        // For job 4 the message uses the previous leader's nick and the member's nick; otherwise
        // is_up 1 picks one message and any other value another, both with the job text.
        if (resp.gang_job == 4)
        {
            PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331778), new object[2] { resp.oldleader_nick, gangmemberById.nick }));
        }
        else if (resp.is_up == 1)
        {
            PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331826), new object[2] { gangmemberById.nick, GangUtil.GetJobString(resp.gang_job) }));
        }
        else
        {
            PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331866), new object[2] { gangmemberById.nick, GangUtil.GetJobString(resp.gang_job) }));
        }
        // The role's gang_job may have changed, which decides whether pending applications light
        // the badge.
        updateMemberNotify();
    }
    public void SendKickMember(int playerid)
    {
        PackGang.C2B_GANG_KICKOUT_MEMBER req = new PackGang.C2B_GANG_KICKOUT_MEMBER();
        req.member_cid = playerid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_KICKOUT_MEMBER, req);
    }
    private void RecvKickMember(object obj)
    {
        PackGang.B2C_GANG_KICKOUT_MEMBER resp = obj as PackGang.B2C_GANG_KICKOUT_MEMBER;
        GangMember leader = GetGangmemberById(resp.leader_cid);
        GangMember member = GetGangmemberById(resp.member_cid);
        // Both ids must be in the local member list; if either is missing an error is logged and
        // no state changes.
        if (leader == null || member == null)
        {
            Log.LogError(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331908), new object[2]
            {
                resp.leader_cid,
                resp.member_cid
            });
            return;
        }
        PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332008), new object[2] { leader.nick, member.nick }));
        // Another member was kicked: they are only removed from the list.
        if (resp.member_cid != PluginMM.role.model.role.id)
        {
            DelOneMember(resp.member_cid);
            return;
        }
        if (!PluginMM.gang.isInGangView())
        {
            rejectGangname.Clear();
            // Outside the gang view the kick is kept as a pending notice that replaces any accept
            // or refusal notices.
            kickFlag = true;
            acceptGangName = "";
            updateMemberNotify();
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(331046)));
            PluginMM.gang.ExitGang();
        }
        // Runs for the kicked local player in both branches, after kickFlag is set, so the member
        // badge keeps the notice.
        LeaveGang();
        if (OnLeaveGang != null)
        {
            OnLeaveGang();
        }
    }
    public void SendLeaveGang()
    {
        PackGang.C2B_GANG_MEMBER_LEAVE req = new PackGang.C2B_GANG_MEMBER_LEAVE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_MEMBER_LEAVE, req);
    }
    private void RecvLeaveGang(object obj)
    {
        PackGang.B2C_GANG_MEMBER_LEAVE resp = obj as PackGang.B2C_GANG_MEMBER_LEAVE;
        // Another member left: announce with the nick from the packet and remove them.
        if (resp.member_cid != PluginMM.role.model.role.id)
        {
            PluginMM.chat_sys.model.ShowSystemMsg(3, Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332084), new object[1] { resp.nick }));
            DelOneMember(resp.member_cid);
            return;
        }
        // The local player left: close the gang view, then clear gang state and raise OnLeaveGang.
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332040)));
        PluginMM.gang.ExitGang();
        LeaveGang();
        if (OnLeaveGang != null)
        {
            OnLeaveGang();
        }
    }
    public void SendSetVip()
    {
        PackGang.C2M_GANG_UPGRADE_VIP req = new PackGang.C2M_GANG_UPGRADE_VIP();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GANG_UPGRADE_VIP, req);
    }
    private void RecvSetVip(object obj)
    {
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332124)));
        PluginMM.gang.HideVipPanel();
    }
    public void SendChangeNotice(string notice)
    {
        PackGang.C2B_GANG_MODIFY_DATA req = new PackGang.C2B_GANG_MODIFY_DATA();
        req.notice = notice;
        changetype = 1;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_MODIFY_DATA, req);
    }
    public void SendChangejoin(int directjoin)
    {
        PackGang.C2B_GANG_MODIFY_DATA req = new PackGang.C2B_GANG_MODIFY_DATA();
        req.is_direct_join = (byte)directjoin;
        changetype = 2;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_MODIFY_DATA, req);
    }
    public void SendChangeName(string title)
    {
        PackGang.C2B_GANG_MODIFY_DATA req = new PackGang.C2B_GANG_MODIFY_DATA();
        req.title = title;
        changetype = 3;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_MODIFY_DATA, req);
    }
    private void RecvChangeGangInfo(object obj)
    {
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332162)));
    }
    /// <summary>
    /// donateType 1 sends the gold type, 0 sends the count, and any other value sends only the
    /// type.
    /// </summary>
    public void SendDonateGang(int donateType, int num, int goldtype)
    {
        PackGang.C2B_GANG_DONATE req = new PackGang.C2B_GANG_DONATE();
        if (donateType == 1)
        {
            req.donate_gold_type = (byte)goldtype;
        }
        else if (donateType == 0)
        {
            req.donate_num = num;
        }
        req.donate_type = (byte)donateType;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_DONATE, req);
    }
    private void RecvDonateGang(object obj)
    {
        PackGang.M2C_GANG_DONATE resp = obj as PackGang.M2C_GANG_DONATE;
        // A shortfall gets a different tip. Example: 100 requested and 60 accepted shows 100 and
        // the difference, 40.
        if (resp.real_donate_num >= resp.donate_num)
        {
            BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332256)));
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332206), new object[2]
            {
                resp.donate_num,
                resp.donate_num - resp.real_donate_num
            }));
        }
        SoundManager.PlayUISound(50024);
        if (OnDoanteResp != null)
        {
            OnDoanteResp(resp.old_exp, resp.now_exp);
        }
    }
    public void SendJiRenLeader()
    {
        PackGang.C2B_GANG_JIREN_APPLY req = new PackGang.C2B_GANG_JIREN_APPLY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_JIREN_APPLY, req);
    }
    private void RecvJiRenLeader(object obj)
    {
        // Shows a yes/no box with no callback, then marks the request as made so views can update.
        CommonMessagePanel.ShowYesNo("", Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332292)), null);
        haveclickjiren = true;
        if (OnGangInfoUpdata != null)
        {
            OnGangInfoUpdata();
        }
    }
    public void SendShengji()
    {
        PackGang.C2B_GANG_UPGRADE_LEVEL req = new PackGang.C2B_GANG_UPGRADE_LEVEL();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_UPGRADE_LEVEL, req);
    }
    private void RecvShengji(object obj)
    {
        if (OnLevelUp != null)
        {
            OnLevelUp();
        }
    }
    public void SendRejectAll()
    {
        PackGang.C2B_GANG_APPLY_DENY_ALL req = new PackGang.C2B_GANG_APPLY_DENY_ALL();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_APPLY_DENY_ALL, req);
    }
    /// <summary>
    /// Clears the local application list right away, which can turn off the member badge.
    /// </summary>
    private void RecvRejectAll(object obj)
    {
        ApplyList.Clear();
        updateMemberNotify();
        BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332336)));
        if (OnGangInfoUpdata != null)
        {
            OnGangInfoUpdata();
        }
    }
    public void RecvAttribUpdate(object obj)
    {
        PackGang.B2C_GANG_UPDATE_ATTRIB resp = obj as PackGang.B2C_GANG_UPDATE_ATTRIB;
        // Server push of gang attributes; it is merged and OnGangInfoUpdata is raised.
        updateGanginfo(resp.gang_info);
    }
    private void RecvMemerUpdate(object obj)
    {
        PackGang.B2C_GANG_MEMBER_UPDATE_ATTRIB resp = obj as PackGang.B2C_GANG_MEMBER_UPDATE_ATTRIB;
        // Each member is merged without its own event; one OnGangInfoUpdata follows the whole
        // batch.
        for (int i = 0; i < resp.gang_member.Count; i++)
        {
            UpdateOneMember(resp.gang_member[i]);
        }
        if (OnGangInfoUpdata != null)
        {
            OnGangInfoUpdata();
        }
    }
    private void RecvGangCmdFreeLeft(object obj)
    {
        PackGang.B2C_GANG_CMD_FREE_LEFT resp = obj as PackGang.B2C_GANG_CMD_FREE_LEFT;
        PluginMM.gang.model.gang_cmd_free_left = resp.free_left;
        if (OnGangCmdFreeLeftUpdate != null)
        {
            OnGangCmdFreeLeftUpdate();
        }
    }
    private void RecvChOnlineStatusUpdate(object obj)
    {
        PackCharacter.M2C_CHARACTER_OTHER_ONLINE_STATUS status = (PackCharacter.M2C_CHARACTER_OTHER_ONLINE_STATUS)obj;
        // Only the low 24 bits of gcid (mask 16777215) are used as the member id. Example: gcid
        // 0x0100000A gives id 10.
        GangMember memberInfo = PluginMM.gang.model.GetGangmemberById((int)(status.gcid & 16777215uL));
        if (memberInfo != null)
        {
            memberInfo.is_online = status.bOnline ? 1 : 0;
        }
        if (OnChOnlineStatusUpdate != null)
        {
            OnChOnlineStatusUpdate(status.gcid, status.bOnline);
        }
    }
    public void SendGetOtherGangInfo(int gangid)
    {
        PackGang.C2B_GANG_SIMPLE_INFO req = new PackGang.C2B_GANG_SIMPLE_INFO();
        req.gang_id = gangid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_SIMPLE_INFO, req);
    }
    private void RecvGetOtherGangInfo(object obj)
    {
        PackGang.B2C_GANG_SIMPLE_INFO resp = obj as PackGang.B2C_GANG_SIMPLE_INFO;
        // A null gang in the reply shows a tip instead of the info view.
        if (resp.gang != null)
        {
            control.ShowGangInfo(resp.gang);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(332378)));
        }
    }
    public void SendGetGangLog(int type)
    {
        PackGangLog.C2B_GANG_LOG_GET req = new PackGangLog.C2B_GANG_LOG_GET();
        req.log_type = (ushort)type;
        // Recorded so RecvGetGangLog knows which cache slot the next log reply fills.
        logtype = type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_LOG_GET, req);
    }
    private void RecvGetGangLog(object obj)
    {
        PackGangLog.B2C_GANG_LOG_GET resp = obj as PackGangLog.B2C_GANG_LOG_GET;
        List<GangLogInfo> list = new List<GangLogInfo>();
        for (int i = 0; i < resp.gang_log.Count; i++)
        {
            GangLogInfo gangLogInfo = new GangLogInfo();
            ConvertUtils.CopyProbufFields<PackGangLog.GangLogInfo, GangLogInfo>(resp.gang_log[i], gangLogInfo);
            list.Add(gangLogInfo);
        }
        // Stored under the type of the latest request, replacing any earlier list for that type.
        ganglogDic[logtype] = list;
        if (OnLogUpdate != null)
        {
            OnLogUpdate();
        }
    }
}
