/*
 * Client-side model for the family protocol. It sends request packets through
 * PluginApp.network.SendProbuf and registers a handler per server opcode in OnAppInit. Each
 * handler casts the decoded packet, stores it in a public field, then raises a matching event. UI
 * listeners read those fields when the event fires. OnAppInit has to register the handlers before
 * any reply arrives. OnPostFirstEnterScene requests the player's own family, which sets _family
 * and usertype. Many handlers also raise OnChangeRedFlag after their own event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;

/// <summary>
/// Holds the latest family replies as public fields. Subscribers to the events below read these
/// fields rather than event arguments, except OnreceiveFamilyJoin.
/// </summary>
public class JiaZuModel : Model
{
    public event Action OnReceiveMyFamily;//获取我的家族
    public event Action OnReceiveRandomFamily;//获取随机家族
    public event Action OnReceiveCreateFamily;//创建家族
    public event Action OnReceiveApplyList;//获取申请列表
    public event Action OnReceiveSearchFamily;//获取家族搜索结果
    public event Action OnReceiveInvitedList;//获取受邀列表B2C_FAMILY_INVITE_LIST
    public event Action OnReceiveFriendList;//B2C_FAMILY_FRIEND_LIST
    /// <summary>
    /// Raised only from the JIAOGUAN reply, and only when its is_lvup flag is set. The
    /// M2C_FAMILY_UPGRADE handler does not raise it.
    /// </summary>
    public event Action OnReceiveLevelUp;//家族升级
    /// <summary>
    /// Raised after replies for my family, create, join, apply list, quit, kickout, abdicate,
    /// disband, invite list, friend list and JIAOGUAN. Search, random, agree and the subline
    /// replies do not raise it.
    /// </summary>
    public event Action OnChangeRedFlag;//改变红点
    /// <summary>
    /// Arguments are the family_id from the reply and a flag. The flag is 1 when the reply's
    /// is_quxiao is present and true, otherwise 0.
    /// </summary>
    public event Action<int, int> OnreceiveFamilyJoin;//加入家族申请发送回执
    public event Action OnReceiveAgreeFamily;//B2C_FAMILY_AGREE
    public event Action OnReceiveFubenMemberNum;	            //M2C_FAMILY_SUBLINE_MEMBER_NUM
    public event Action OnReceiveFubenData;	                    //M2C_FAMILY_SUBLINE_DATA
    public event Action OnReceiveSublineFin;	                //M2C_FAMILY_SUBLINE_FIN
    /// <summary>
    /// Raised by the relive-times-over reply, after hasNoticeRelive has been reset to false.
    /// </summary>
    public event Action OnReceiveReLive;	                //M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER

    /// <summary>
    /// Replaced by each GET_MY_FAMILY reply, which may set it to null, and by each create reply. A
    /// null value is what sets usertype to 1.
    /// </summary>
    public PackFamily.family _family;
    /// <summary>
    /// 0 until the first GET_MY_FAMILY or create reply. After that: 1 = no family, 2 = in a family,
    /// 3 = in a family with cpt == 1 for the current role, or just created one.
    /// </summary>
    public int usertype;
    /// <summary>
    /// Each of these cache fields holds the whole last reply packet and is overwritten on every
    /// reply of that type. Each stays null until its first reply.
    /// </summary>
    public PackFamily.B2C_FAMILY_FAMILY_SEARCH _search_result;//搜索结果
    public PackFamily.B2C_FAMILY_RANDOM _random_family;//随机家族
    public PackFamily.B2C_FAMILY_APPLY_LIST _apply_list;//申请列表
    public PackFamily.B2C_FAMILY_INVITE_LIST _invited_list;//受邀列表
    public PackFamily.B2C_FAMILY_FRIEND_LIST _friend_list;
    /// <summary>
    /// Subline fields are set by their M2C handlers before the matching Fuben/Subline event fires.
    /// </summary>
    public  PackFamily.M2C_FAMILY_SUBLINE_DATA      _subline_data;
    public PackFamily.M2C_FAMILY_SUBLINE_MEMBER_NUM   _member_num;
    /// <summary>
    /// Set by the FIN reply. Cleared to null by OnRestart and by the SUBLINE_OPEN reply, so a
    /// result from an earlier run is not read after a restart or a new opening.
    /// </summary>
    public PackFamily.M2C_FAMILY_SUBLINE_FIN    _subline_fin;
    /// <summary>
    /// This class only ever sets it to false, in the relive-times-over handler. Because it is
    /// public, other code may set it to true.
    /// </summary>
    public bool hasNoticeRelive;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        // The handler receives the decoded packet as object and casts it to the type given here.
        // The registered type and the cast inside each handler must match, or the cast throws at
        // runtime.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_GET_MY_FAMILY, new OpcodeMap.NetPackProbufCallback(ReceiveMyFamily), typeof(PackFamily.B2C_FAMILY_GET_MY_FAMILY));//获取我的家族
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_CHANGE_NICK, new OpcodeMap.NetPackProbufCallback(ReceiveM2C_FAMILY_CHANGE_NICK), typeof(PackFamily.M2C_FAMILY_CHANGE_NICK));//改家族宗旨
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_SUBLINE_OPEN, new OpcodeMap.NetPackProbufCallback(RecvB2C_FAMILY_SUBLINE_OPEN), typeof(PackFamily.B2C_FAMILY_SUBLINE_OPEN));//副本打开
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_JIAOGUAN, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_JIAOGUAN), typeof(PackFamily.B2C_FAMILY_JIAOGUAN));//交贡
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_CREATE, new OpcodeMap.NetPackProbufCallback(ReceiveM2C_FAMILY_CREATE), typeof(PackFamily.M2C_FAMILY_CREATE));//创建家族   
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_REFUSE, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_REFUSE), typeof(PackFamily.B2C_FAMILY_REFUSE));//拒绝加入
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_FAMILY_SEARCH, new OpcodeMap.NetPackProbufCallback(ReceiveSearchFamily), typeof(PackFamily.B2C_FAMILY_FAMILY_SEARCH));//搜索家族
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_RANDOM, new OpcodeMap.NetPackProbufCallback(ReceiveRandomFamily), typeof(PackFamily.B2C_FAMILY_RANDOM));//随机家族
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_INVITE, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_INVITE), typeof(PackFamily.B2C_FAMILY_INVITE));//邀请
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_INVITE_REFUSE, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_INVITE_REFUSE), typeof(PackFamily.B2C_FAMILY_INVITE_REFUSE));//拒绝加入
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_AGREE, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_AGREE), typeof(PackFamily.B2C_FAMILY_AGREE));//同意加入
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_INVITE_LIST, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_INVITE_LIST), typeof(PackFamily.B2C_FAMILY_INVITE_LIST));//接收受邀列表
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_QUIT, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_QUIT), typeof(PackFamily.B2C_FAMILY_QUIT));//退出家族
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_UPGRADE, new OpcodeMap.NetPackProbufCallback(ReceiveM2C_FAMILY_UPGRADEE), typeof(PackFamily.M2C_FAMILY_UPGRADE));//家族升级
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_KICKOUT, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_KICKOUT), typeof(PackFamily.B2C_FAMILY_KICKOUT));//踢出家族
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_JOIN, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_JOIN), typeof(PackFamily.B2C_FAMILY_JOIN));//申请加入
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_ABDICATE, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_ABDICATE), typeof(PackFamily.B2C_FAMILY_ABDICATE));//传位
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_DISBAND, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_DISBAND), typeof(PackFamily.B2C_FAMILY_DISBAND));//解散家族
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_APPLY_LIST, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_APPLY_LIST), typeof(PackFamily.B2C_FAMILY_APPLY_LIST));//申请列表
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_SUBLINE_CHOOSE, new OpcodeMap.NetPackProbufCallback(RecvB2C_FAMILY_SUBLINE_CHOOSE), typeof(PackFamily.B2C_FAMILY_SUBLINE_CHOOSE));//B2C_FAMILY_SUBLINE_CHOOSE
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_SUBLINE_ENTRY, new OpcodeMap.NetPackProbufCallback(RecvB2C_FAMILY_SUBLINE_ENTRY), typeof(PackFamily.B2C_FAMILY_SUBLINE_ENTRY));//B2C_FAMILY_SUBLINE_ENTRY
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_SUBLINE_DATA, new OpcodeMap.NetPackProbufCallback(RecvM2C_FAMILY_SUBLINE_DATA), typeof(PackFamily.M2C_FAMILY_SUBLINE_DATA));//M2C_FAMILY_SUBLINE_DATA
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_SUBLINE_MEMBER_NUM, new OpcodeMap.NetPackProbufCallback(RecvM2C_FAMILY_SUBLINE_MEMBER_NUM), typeof(PackFamily.M2C_FAMILY_SUBLINE_MEMBER_NUM));//M2C_FAMILY_SUBLINE_MEMBER_NUM
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_SUBLINE_FIN, new OpcodeMap.NetPackProbufCallback(RecvM2C_FAMILY_SUBLINE_FIN), typeof(PackFamily.M2C_FAMILY_SUBLINE_FIN));//M2C_FAMILY_SUBLINE_FIN
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_FAMILY_FRIEND_LIST, new OpcodeMap.NetPackProbufCallback(ReceiveB2C_FAMILY_FRIEND_LIST), typeof(PackFamily.B2C_FAMILY_FRIEND_LIST));//B2C_FAMILY_FRIEND_LIST
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER, new OpcodeMap.NetPackProbufCallback(RecvM2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER), typeof(PackFamily.M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER));//M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnPostFirstEnterScene()
    {
        // Requests the player's own family once the first scene is entered. ReceiveMyFamily then
        // fills _family and usertype.
        SendC2B_FAMILY_GET_MY_FAMILY();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        // Drops any cached subline finish result so it does not survive a restart.
        _subline_fin = null;
    }

    #region 获取我的家族
    // 协议ID:C2B_FAMILY_GET_MY_FAMILY  
    // 描述:获取我的家族  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_GET_MY_FAMILY()
    {
        // Empty request. The reply is routed to ReceiveMyFamily through the
        // B2C_FAMILY_GET_MY_FAMILY registration.
        var sdata = new PackFamily.C2B_FAMILY_GET_MY_FAMILY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_GET_MY_FAMILY, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveMyFamily(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_GET_MY_FAMILY)obj;

        // Logs a localized text followed by the current local time.
        Debug.Log(Lang.Language.cn.No_142 + DateTime.Now);

        // my_family is null when the server reports no family. That case is handled in the else
        // branch below.
        _family = sdata.my_family;

        if (_family != null)
        {
            // Starts as plain member. The loop raises it to 3 if an entry matches the current
            // role. For example, role id 500 with an entry cid 500 and cpt 1 gives 3; cid 500 with
            // cpt 0 leaves 2.
            usertype = 2;
            // members is read without a null check, so a non-null family must carry a member list.
            // The loop does not stop early; any matching entry sets 3.
            for (int i = 0; i < _family.members.Count; i++)
            {
                if (PluginMM.role.model.role.id == _family.members[i].cid && _family.members[i].cpt == 1)
                {
                    usertype = 3;
                }
            }
        }
        else
        {
            usertype = 1;
        }

        // The specific event fires before OnChangeRedFlag, and both fire after usertype is
        // updated, so listeners see the new role.
        if (OnReceiveMyFamily != null)
        {
            OnReceiveMyFamily();
        }

        if (OnChangeRedFlag != null)
        {
            OnChangeRedFlag();
        }
    }

    #region 搜索家族
    // 协议ID:C2B_FAMILY_FAMILY_SEARCH  
    // 描述:搜索家族  
    // 参数:['name:关键词','page_num','one_page_num']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_FAMILY_SEARCH(string name,int page_num, int one_page_num)
    {
        // page_num and one_page_num are passed through unchanged. How pages are numbered is
        // decided by the server.
        var sdata = new PackFamily.C2B_FAMILY_FAMILY_SEARCH();
        sdata.name = name;
        sdata.page_num = page_num;
        sdata.one_page_num = one_page_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_FAMILY_SEARCH, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveSearchFamily(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_FAMILY_SEARCH)obj;

        // Stores the whole reply; listeners read _search_result when OnReceiveSearchFamily fires.
        _search_result = sdata;

        if (OnReceiveSearchFamily==null) return;

        OnReceiveSearchFamily();
    }

    #region 随机推荐家族
    // 协议ID:C2B_FAMILY_RANDOM  
    // 描述:随机推荐家族  
    // 参数:['num:推荐家族个数']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_RANDOM(int num)
    {
        var sdata = new PackFamily.C2B_FAMILY_RANDOM();
        // num is the number of recommended families to request.
        sdata.num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_RANDOM, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveRandomFamily(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_RANDOM)obj;

        // Overwrites the previous recommendation set entirely.
        _random_family = sdata;

        if (OnReceiveRandomFamily == null) return;

        OnReceiveRandomFamily();
    }

    #region 创建家族
    // 协议ID:C2M_FAMILY_CREATE  
    // 描述:创建家族  
    // 参数:['type','title:创建标题']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2M_FAMILY_CREATE(int type, string title)
    {
        // type and title are sent as given; no checks are made on the client.
        var sdata = new PackFamily.C2M_FAMILY_CREATE();
        sdata.type = type;
        sdata.title = title;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FAMILY_CREATE, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveM2C_FAMILY_CREATE(object obj)
    {
        var sdata = (PackFamily.M2C_FAMILY_CREATE)obj;

        // The family sits one level deeper here (data.my_family) than in the GET_MY_FAMILY reply.
        // data is read without a null check.
        _family = sdata.data.my_family;
        // Set to 3 without checking the member list, unlike ReceiveMyFamily. The creator is taken
        // to hold cpt.
        usertype = 3;

        if (OnReceiveCreateFamily != null) OnReceiveCreateFamily();

        if (OnChangeRedFlag == null) return;

        OnChangeRedFlag();
    }

    #region 改家族宗旨
    // 协议ID:C2M_FAMILY_CHANGE_NICK  
    // 描述:改家族宗旨  
    // 参数:['title:宗旨']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2M_FAMILY_CHANGE_NICK(string title)
    {
        var sdata = new PackFamily.C2M_FAMILY_CHANGE_NICK();        
        sdata.title = title;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FAMILY_CHANGE_NICK, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveM2C_FAMILY_CHANGE_NICK(object obj)
    {
        var sdata = (PackFamily.M2C_FAMILY_CHANGE_NICK)obj;
    }

    #region 家族升级
    // 协议ID:C2M_FAMILY_UPGRADE  
    // 描述:家族升级  
    // 参数:['type']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2M_FAMILY_UPGRADE(int type)
    {
        var sdata = new PackFamily.C2M_FAMILY_UPGRADE();
        sdata.type = type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_FAMILY_UPGRADE, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveM2C_FAMILY_UPGRADEE(object obj)
    {
        var sdata = (PackFamily.M2C_FAMILY_UPGRADE)obj;
    }

    #region 邀请
    // 协议ID:C2B_FAMILY_INVITE  
    // 描述:邀请  
    // 参数:['invited_cid:被邀请人id']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_INVITE(int cid)
    {
        // The parameter cid is sent as invited_cid.
        var sdata = new PackFamily.C2B_FAMILY_INVITE();
        sdata.invited_cid = cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_INVITE, sdata);
    }
    #endregion 

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_INVITE(object obj)
    {
        // Only shows a localized tip. No field is changed and no event is raised.
        BaseMM.notice.ShowTip(Lang.GetString(Lang.Language.cn.No_213), false, false);
    }

    #region 申请加入
    // 协议ID:C2B_FAMILY_JOIN  
    // 描述:申请加入  
    // 参数:['family_id:家族id','is_quxiao:是否取消']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void C2B_FAMILY_JOIN(int familyid, bool is_cancel = false)
    {
        // The same request both applies and withdraws. Passing is_cancel true sets is_quxiao,
        // which the reply echoes back.
        var sdata = new PackFamily.C2B_FAMILY_JOIN();
        sdata.family_id = familyid;
        sdata.is_quxiao = is_cancel;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_JOIN, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_JOIN(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_JOIN)obj;

        int ret = 0;

        // is_quxiao is nullable. Missing or false gives 0; only true gives 1. For example, a
        // withdrawn application for family 12 calls listeners with (12, 1).
        if (sdata.is_quxiao.HasValue && sdata.is_quxiao.Value) ret = 1;

        if (OnreceiveFamilyJoin != null) OnreceiveFamilyJoin(sdata.family_id, ret);

        if (OnChangeRedFlag==null) return;
        OnChangeRedFlag();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_APPLY_LIST(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_APPLY_LIST)obj;

        // Cached before the events fire so listeners can read the new list.
        _apply_list = sdata;

        if (OnReceiveApplyList != null) OnReceiveApplyList();

        if (OnChangeRedFlag == null) return;
        OnChangeRedFlag();
    }

    #region 拒绝加入
    // 协议ID:C2B_FAMILY_REFUSE  
    // 描述:拒绝加入  
    // 参数:['refuse_cids:拒绝加入列表']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_REFUSE(List<int> idlist)
    {
        var sdata = new PackFamily.C2B_FAMILY_REFUSE();
        // Copies into a fresh list; idlist must be non-null. An empty idlist sends an empty
        // refuse_cids.
        sdata.refuse_cids = new List<int>();
        for (int i = 0; i < idlist.Count; i++) sdata.refuse_cids.Add(idlist[i]);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_REFUSE, sdata);
    }
    #endregion

    #region 同意加入
    // 协议ID:C2B_FAMILY_AGREE  
    // 描述:同意加入  
    // 参数:['agree_cid:同意的cid']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_AGREE(int cid)
    {
        var sdata = new PackFamily.C2B_FAMILY_AGREE();
        // The parameter cid is sent as agree_cid.
        sdata.agree_cid = cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_AGREE, sdata);
    }
    #endregion 

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_REFUSE(object obj)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_AGREE(object obj)
    {
        // Raises the agree event without reading the packet contents.
        if (OnReceiveAgreeFamily == null) return;
        OnReceiveAgreeFamily();
    }

    #region 修改宣言
    // 协议ID:C2B_FAMILY_CHANGE_NOTICE  
    // 描述:修改宣言  
    // 参数:['word:描述']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_CHANGE_NOTICE(string word)
    {
        var sdata = new PackFamily.C2B_FAMILY_CHANGE_NOTICE();
        // The word parameter is sent in the notice field.
        sdata.notice = word;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_CHANGE_NOTICE, sdata);
    }
    #endregion

    #region 退出家族
    // 协议ID:C2B_FAMILY_QUIT  
    // 描述:退出家族  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_QUIT()
    {
        var sdata = new PackFamily.C2B_FAMILY_QUIT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_QUIT, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_QUIT(object obj)
    {
        // Only raises the red-flag event. Within this class, _family and usertype change only when
        // a GET_MY_FAMILY or create reply arrives.
        var sdata = (PackFamily.B2C_FAMILY_QUIT)obj;
        if (OnChangeRedFlag == null) return;
        OnChangeRedFlag();
    }

    #region 踢出家族
    // 协议ID:C2B_FAMILY_KICKOUT  
    // 描述:踢出家族  
    // 参数:['cid:被踢出人']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_KICKOUT(int cid)
    {
        var sdata = new PackFamily.C2B_FAMILY_KICKOUT();
        sdata.cid = cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_KICKOUT, sdata);
    }
    #endregion
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_KICKOUT(object obj)
    {
        // Like quit, this leaves _family and usertype as they were.
        var sdata = (PackFamily.B2C_FAMILY_KICKOUT)obj;

        if (OnChangeRedFlag == null) return;
        OnChangeRedFlag();
    }

    #region 传位
    // 协议ID:C2B_FAMILY_ABDICATE  
    // 描述:传位  
    // 参数:['cid']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_ABDICATE(int cid)
    {
        var sdata = new PackFamily.C2B_FAMILY_ABDICATE();
        sdata.cid = cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_ABDICATE, sdata);
    }
    #endregion 

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_ABDICATE(object obj)
    {
        // Transferring leadership does not recompute usertype here. It stays as set by the last
        // GET_MY_FAMILY or create reply.
        if (OnChangeRedFlag == null) return;
        OnChangeRedFlag();
    }

    #region 解散家族
    // 协议ID:C2B_FAMILY_DISBAND  
    // 描述:解散家族  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_DISBAND()
    {
        var sdata = new PackFamily.C2B_FAMILY_DISBAND();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_DISBAND, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_DISBAND(object obj)
    {
        // Disbanding does not clear _family in this handler.
        if (OnChangeRedFlag == null) return;
        OnChangeRedFlag();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_INVITE_LIST(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_INVITE_LIST)obj;

        // Cached before both events fire.
        _invited_list = sdata;

        if (OnReceiveInvitedList != null) OnReceiveInvitedList();
        if (OnChangeRedFlag != null) OnChangeRedFlag();
    }

    #region 拒绝加入
    // 协议ID:C2B_FAMILY_INVITE_REFUSE  
    // 描述:拒绝加入  
    // 参数:['refuse_family_ids:familyid','is_all_refuse:是否全部拒绝']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_INVITE_REFUSE(int familyid, bool is_all_refuse = false)
    {
        var sdata = new PackFamily.C2B_FAMILY_INVITE_REFUSE();
        // A single family id goes into refuse_family_ids. is_all_refuse is sent alongside it as a
        // separate flag.
        sdata.refuse_family_ids = familyid;
        sdata.is_all_refuse = is_all_refuse;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_INVITE_REFUSE, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_INVITE_REFUSE(object obj)
    {    
    }

    #region 获取成员列表
    // 协议ID:C2B_FAMILY_FRIEND_LIST  
    // 描述:获取成员列表  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_FRIEND_LIST()
    {
        // Empty request. The reply is cached in _friend_list by ReceiveB2C_FAMILY_FRIEND_LIST.
        var sdata = new PackFamily.C2B_FAMILY_FRIEND_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_FRIEND_LIST, sdata);
    }
    #endregion
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_FRIEND_LIST(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_FRIEND_LIST)obj;

        // Replaced wholesale on each reply.
        _friend_list = sdata;

        if (OnReceiveFriendList != null) OnReceiveFriendList();

        if (OnChangeRedFlag != null) OnChangeRedFlag();
    }
    #region 交贡
    // 协议ID:C2B_FAMILY_JIAOGUAN  
    // 描述:交贡  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_JIAOGUAN()
    {
        var sdata = new PackFamily.C2B_FAMILY_JIAOGUAN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_JIAOGUAN, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ReceiveB2C_FAMILY_JIAOGUAN(object obj)
    {
        var sdata = (PackFamily.B2C_FAMILY_JIAOGUAN)obj;

        // Level-up is signalled only through this flag. The red-flag event below fires whether or
        // not it is set.
        if (sdata.is_lvup)
        {
            if (OnReceiveLevelUp != null) OnReceiveLevelUp();
        }

        if (OnChangeRedFlag == null) return;
        OnChangeRedFlag();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvB2C_FAMILY_SUBLINE_CHOOSE(object obj)
    {
        PackFamily.B2C_FAMILY_SUBLINE_CHOOSE                package = (PackFamily.B2C_FAMILY_SUBLINE_CHOOSE)obj;
    }
    #region C2B_FAMILY_SUBLINE_CHOOSE
    // 协议ID:C2B_FAMILY_SUBLINE_CHOOSE  
    // 参数:['fb_id']
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_SUBLINE_CHOOSE(int fb_id)
    {
        var sdata = new PackFamily.C2B_FAMILY_SUBLINE_CHOOSE();
        // fb_id is passed through unchanged.
        sdata.fb_id = fb_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_SUBLINE_CHOOSE, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvB2C_FAMILY_SUBLINE_ENTRY(object obj)
    {
    }
    #region C2B_FAMILY_SUBLINE_ENTRY
    // 协议ID:C2B_FAMILY_SUBLINE_ENTRY  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_SUBLINE_ENTRY()
    {
        // Empty request; its reply handler takes no action.
        var sdata = new PackFamily.C2B_FAMILY_SUBLINE_ENTRY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_SUBLINE_ENTRY, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvB2C_FAMILY_SUBLINE_OPEN(object obj)
    {
        PackFamily.B2C_FAMILY_SUBLINE_OPEN                  package = (PackFamily.B2C_FAMILY_SUBLINE_OPEN)obj;
        // Opening resets the finish result so the next run starts with _subline_fin null until a
        // new FIN reply arrives.
        _subline_fin = null;
    }
    #region C2B_FAMILY_SUBLINE_OPEN
    // 协议ID:C2B_FAMILY_SUBLINE_OPEN  
    // 描述:打开家族副本  
    // 参数:[]
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendC2B_FAMILY_SUBLINE_OPEN()
    {
        var sdata = new PackFamily.C2B_FAMILY_SUBLINE_OPEN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_FAMILY_SUBLINE_OPEN, sdata);
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvM2C_FAMILY_SUBLINE_DATA(object obj)
    {
        PackFamily.M2C_FAMILY_SUBLINE_DATA                  package = (PackFamily.M2C_FAMILY_SUBLINE_DATA)obj;
        // Stored before OnReceiveFubenData fires.
        _subline_data = package;

        if (OnReceiveFubenData == null)                return;
        OnReceiveFubenData();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvM2C_FAMILY_SUBLINE_MEMBER_NUM(object obj)
    {
        PackFamily.M2C_FAMILY_SUBLINE_MEMBER_NUM package = (PackFamily.M2C_FAMILY_SUBLINE_MEMBER_NUM)obj;
        // Stored before OnReceiveFubenMemberNum fires.
        _member_num = package;

        if (OnReceiveFubenMemberNum == null)                return;
        OnReceiveFubenMemberNum();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvM2C_FAMILY_SUBLINE_FIN(object obj)
    {
        PackFamily.M2C_FAMILY_SUBLINE_FIN                   package = (PackFamily.M2C_FAMILY_SUBLINE_FIN)obj;
        // Stays set until OnRestart or a SUBLINE_OPEN reply clears it.
        _subline_fin = package;

        if (OnReceiveSublineFin == null)                return;
        OnReceiveSublineFin();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvM2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER(object obj)
    {
        // Reset before the event is raised, so listeners already see it as false when they run.
        hasNoticeRelive = false;
        if (OnReceiveReLive == null)            return;
        OnReceiveReLive();
    }
}
