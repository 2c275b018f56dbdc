/*
 * Keeps the client-side state for the player's marriage partner: the partner record, the friends
 * who can be proposed to, wedding-ring purchase info and the partner's online status. Server
 * packets fill this state through handlers registered in OnAppInit, and each handler raises an
 * event so views can refresh. The Send methods only build and send request packets. Several of
 * them reset the refresh throttle so that the next SendGetLoversInfo is sent at once. It also
 * works out a partner fight status from the scene, online status and team, recomputes it on four
 * change events, and tells the server only when the status number changes.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

using entity;
using PackFriend;
using PackLovers;
using PackWedding;

/// <summary>
/// Which group of targets the partner fight status covers. It is chosen from the current scene in
/// CalculateLoverFightRadixInfo, and None means no status applies.
/// </summary>
enum LoverFightRadixTarget {
    None,
    Monster,
    Boss,
    All
}

internal class LoversModel : Model {
    public LoversControl control;
    // 角色伴侣数据
    public LoversInfo lovers_info;
    // 结婚好友列表
    public List<PackFriend.FriendsData> en_marry_friends;
    // 伴侣请求数据
    public B2C_LOVERS_APPLY_MARRY_TO_TARGET mapply_from_sender_data;
    // 同意结婚数据
    public B2C_LOVERS_AGREE_MARRY marry_agree_data;
    public B2C_LOVERS_AGREE_MARRY_BC marry_agree_bc_data;
    // 拒绝婚礼数据
    public B2C_LOVERS_REFUSE_MARRY marry_refuse_data;
    // 更新伴侣信息
    public event Action LoversInfoUpEvent;
    // 刷新求婚好友列表
    public event Action EnMarryFriendsUpEvent;
    // 接受被求婚邀请
    public event Action RecvMarryFromSenderEvent;
    // 接受婚姻同意
    public event Action RecvMarryAgreeEvent;
    // 接受婚姻广播
    public event Action RecvBcMarryAgreeEvent;
    // 接受婚姻被拒绝通知
    public event Action RecvMarryRefuseEvent;

    // 防止未收到伴侣更新消息的bug，间隔15分钟刷新一次
    public bool is_send_get_lovers_info = false;
    /// <summary>
    /// Server time in seconds when the last full or partial partner record arrived. Leaving it at 0
    /// makes the 15-minute check in SendGetLoversInfo pass at once.
    /// </summary>
    private int _lovers_info_uptime = 0;

    // 伴侣戒指购买信息相关
    public B2C_WEDDING_WEDRING_INFO lover_ring_buyinfo = new B2C_WEDDING_WEDRING_INFO();

    // 伴侣在线状态缓存
    public M2C_LOVERS_ONLINE_STATUS lover_online_status;
    public event Action LoverRingBuyInfoUpdate;
    public event Action LoverOnlineStatusChangeEvent;

    // 伴侣同队状态缓存
    public int lover_fight_radix_status;
    public LoverFightRadixTarget lover_fight_radix_target;
    public event Action LoverFightRadixStatusChangeEvent;

    /// <summary>
    /// The summon confirmation dialog currently shown, if any. It is kept so that a second summon
    /// request does not open another dialog while this one is visible.
    /// </summary>
    CommonMessagePanel p;

    public override void OnAppInit()
    {
        lovers_info = NewLoversInfo();
        InitLoverRingInfo();
        // Defaults are set before the subscriptions below. The first recompute therefore compares
        // against the same 999 that an unknown state yields, so nothing is sent until a real
        // status of 1 or 2 appears.
        SetLoverFightRadixDefault();

        // Any of these four changes can alter scene type, partner id, online state or team, so
        // each one triggers a recompute of the fight status.
        PluginMM.scene.EnterSceneEvent += UpdateLoverFightRadixStatus;
        PluginMM.role.model.RoleChangeEvent += UpdateLoverFightRadixStatus;
        PluginMM.lovers.model.LoverOnlineStatusChangeEvent += UpdateLoverFightRadixStatus;
        PluginMM.team.model.TeamInfoChangeEvent += UpdateLoverFightRadixStatus;

        // Each handler receives the packet as object and casts it with as. The Type argument tells
        // OpcodeMap what type to deserialize into.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_WEDDING_WEDRING_INFO, new OpcodeMap.NetPackProbufCallback(RecvLoverRingBuyInfo), typeof(PackWedding.B2C_WEDDING_WEDRING_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_LOVERS_ONLINE_STATUS, new OpcodeMap.NetPackProbufCallback(RecvLoverOnlineStatus), typeof(PackLovers.M2C_LOVERS_ONLINE_STATUS));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_FETCH_MARRY_GIFT, new OpcodeMap.NetPackProbufCallback(RecvFetchMarryGift), typeof(B2C_LOVERS_FETCH_MARRY_GIFT));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_CANCLE_DIVORCE, new OpcodeMap.NetPackProbufCallback(RecvCancleDivorce), typeof(B2C_LOVERS_CANCLE_DIVORCE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_APPLY_DIVORCE, new OpcodeMap.NetPackProbufCallback(RecvApplyDivorce), typeof(B2C_LOVERS_APPLY_DIVORCE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_AGREE_DIVORCE, new OpcodeMap.NetPackProbufCallback(RecvAgreeDivorce), typeof(B2C_LOVERS_AGREE_DIVORCE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_AGREE_MARRY_BC, new OpcodeMap.NetPackProbufCallback(RecvBcMarryAgree), typeof(B2C_LOVERS_AGREE_MARRY_BC));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_APPLY_MARRY, new OpcodeMap.NetPackProbufCallback(RecvApplyMarryOK), typeof(B2C_LOVERS_APPLY_MARRY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_APPLY_MARRY_TO_TARGET, new OpcodeMap.NetPackProbufCallback(RecvMarryApplyFromSender), typeof(B2C_LOVERS_APPLY_MARRY_TO_TARGET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_UPDATE_ATTRIB, new OpcodeMap.NetPackProbufCallback(RecvLoversInfoUpdate), typeof(B2C_LOVERS_UPDATE_ATTRIB));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_GET_MARRY_FRIENDS, new OpcodeMap.NetPackProbufCallback(RecvGetMarryFriends), typeof(B2C_LOVERS_GET_MARRY_FRIENDS));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_AGREE_MARRY, new OpcodeMap.NetPackProbufCallback(RecvMarryAgree), typeof(B2C_LOVERS_AGREE_MARRY));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_REFUSE_MARRY, new OpcodeMap.NetPackProbufCallback(RecvMarrayRefuse), typeof(B2C_LOVERS_REFUSE_MARRY));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_GET_LOVERS_INFO, new OpcodeMap.NetPackProbufCallback(RecvGetLoversInfo), typeof(B2C_LOVERS_GET_LOVERS_INFO));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_EVOKE, new OpcodeMap.NetPackProbufCallback(ReceiveLoverZhaohuan), typeof(B2C_LOVERS_EVOKE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_LOVERS_EVOKE_CHOICE, new OpcodeMap.NetPackProbufCallback(ReceiveLoverRefuseZhaohuan), typeof(B2C_LOVERS_EVOKE_CHOICE));
    }

    /// <summary>
    /// Builds an empty partner record with appearance ids zeroed and gender set to 1, so views have
    /// defined values before any server data. It relies on LoversInfo creating its appear object in
    /// the constructor.
    /// </summary>
    LoversInfo NewLoversInfo()
    {
        LoversInfo info = new LoversInfo();
        PackTeam.appear_base appear = info.appear;
        appear.weaponid = 0;
        appear.qihun_wuqi = 0;
        appear.qihun_yifu = 0;
        appear.ride_horse_id = 0;
        appear.wing_base_id = 0;
        appear.avatar = 0;
        appear.gender = 1;
        appear.prof = 0;
        return info;
    }

    /// <summary>
    /// Empty lists rather than null, so views can enumerate ring ids and bought items before the
    /// first ring packet arrives.
    /// </summary>
    public void InitLoverRingInfo()
    {
        lover_ring_buyinfo.ring_ids = new List<int>();
        lover_ring_buyinfo.had_buy_item = new List<int>();
        lover_ring_buyinfo.first_ring_costsilver = 0;
    }

    public override void OnRestart()
    {
        lovers_info = NewLoversInfo();
        en_marry_friends = null;
        is_send_get_lovers_info = false;
        _lovers_info_uptime = 0;
        InitLoverRingInfo();
        SetLoverFightRadixDefault();
    }

    /// <summary>
    /// 999 marks an unknown or not-applicable status. CalculateLoverFightRadixInfo returns the same
    /// value on every early exit.
    /// </summary>
    void SetLoverFightRadixDefault() {
        lover_fight_radix_status = 999;
        lover_fight_radix_target = LoverFightRadixTarget.None;
    }

    public void SendGetLoversInfo()
    {
        // A request goes out if none was sent yet, or if 15 minutes (900 s) have passed since the
        // last record arrived. Example: last record at 10,000 s; at 10,600 the test is 10,900 <=
        // 10,600, which is false, so nothing is sent; at 10,900 it is sent. The timestamp only
        // moves when a reply arrives, so an unanswered request is retried after the window.
        bool need_send = !is_send_get_lovers_info || _lovers_info_uptime + 60 * 15 <= TimeUtils.GetServerTimeSec();
        if (need_send)
        {
            is_send_get_lovers_info = true;
            C2B_LOVERS_GET_LOVERS_INFO cs = new C2B_LOVERS_GET_LOVERS_INFO();
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_GET_LOVERS_INFO, cs);
        }
    }

    public void RecvGetLoversInfo(object obj)
    {
        B2C_LOVERS_GET_LOVERS_INFO lovers_info_panel = obj as B2C_LOVERS_GET_LOVERS_INFO;
        PackLovers.LoversInfo info = lovers_info_panel.lovers_info;
        // Starts from a fresh record before copying, whereas RecvLoversInfoUpdate copies onto the
        // existing record.
        lovers_info = NewLoversInfo();
        ConvertUtils.CopyProbufFields<PackLovers.LoversInfo, LoversInfo>(info, lovers_info);
        // Marriage gifts are converted to equip items in a separate step from the generic field
        // copy.
        EquipUtils.EquipsHtArr2EquipItems(info.marry_gifts, lovers_info.marry_gifts);
        _lovers_info_uptime = TimeUtils.GetServerTimeSec();
        if (LoversInfoUpEvent != null)
            LoversInfoUpEvent();
    }

    public void RecvLoversInfoUpdate(object obj)
    {
        UnityEngine.Debug.Log("RecvLoversInfoUpdate");
        B2C_LOVERS_UPDATE_ATTRIB resp = obj as B2C_LOVERS_UPDATE_ATTRIB;
        PackLovers.LoversInfo info = resp.lovers_info;

        bool is_changed = false;
        // is_changed only feeds the log message; LoversInfoUpEvent is raised whether or not the
        // partner or divorce status changed.
        bool is_same = info.lover_cid == lovers_info.lover_cid && info.divorce_status == lovers_info.divorce_status;
        if(!is_same)
            is_changed = true;

        object[] msg = new object[]{
            "RecvLoversInfoUpdate new lover_cid: ",
            info.lover_cid,
            " old lover_cid: ",
            lovers_info.lover_cid,
            " changed: ",
            is_changed
        };
        UnityEngine.Debug.Log(string.Concat(msg));

        ConvertUtils.CopyProbufFields<PackLovers.LoversInfo, LoversInfo>(info, lovers_info);
        EquipUtils.EquipsHtArr2EquipItems(info.marry_gifts, lovers_info.marry_gifts);
        _lovers_info_uptime = TimeUtils.GetServerTimeSec();
        UnityEngine.Debug.Log("LoversInfoUpEvent is null: " + (LoversInfoUpEvent == null));

        if (LoversInfoUpEvent != null)
            LoversInfoUpEvent();
    }

    public void SendApplyMarry(string target_unikey)
    {
        // Clearing the flag and timestamp makes the next SendGetLoversInfo go out immediately, so
        // the record is fetched again after this action.
        is_send_get_lovers_info = false;
        _lovers_info_uptime = 0;
        C2B_LOVERS_APPLY_MARRY send = new C2B_LOVERS_APPLY_MARRY();
        send.friend_unique_key = target_unikey;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_APPLY_MARRY, send);
    }

    public void RecvApplyMarryOK(object obj)
    {
        B2C_LOVERS_APPLY_MARRY packet = obj as B2C_LOVERS_APPLY_MARRY;
        BaseMM.notice.ShowTip(Lang.GetString("APPLY_MARRY_STAR_OK"));
    }

    public void RecvMarryApplyFromSender(object obj)
    {
        B2C_LOVERS_APPLY_MARRY_TO_TARGET packet = obj as B2C_LOVERS_APPLY_MARRY_TO_TARGET;
        mapply_from_sender_data = packet;
        if (RecvMarryFromSenderEvent != null)
            RecvMarryFromSenderEvent();
    }

    public void SendMarrayRefuse(int req_cid) {
        C2B_LOVERS_REFUSE_MARRY cs = new C2B_LOVERS_REFUSE_MARRY();
        cs.req_cid = req_cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_REFUSE_MARRY, cs);
    }

    public void RecvMarrayRefuse(object obj)
    {
        B2C_LOVERS_REFUSE_MARRY packet = obj as B2C_LOVERS_REFUSE_MARRY;
        marry_refuse_data = packet;
        // The refusing player's client gets this packet too. It stores the data but raises no
        // event, so only the proposer is notified.
        bool is_me_refuse = packet.refuse_cid == PluginMM.role.model.role.id;
        if (is_me_refuse)
            return;
        if (RecvMarryRefuseEvent != null)
            RecvMarryRefuseEvent();
    }

    public void SendMarryAgree(int req_cid)
    {
        is_send_get_lovers_info = false;
        _lovers_info_uptime = 0;
        C2B_LOVERS_AGREE_MARRY send = new C2B_LOVERS_AGREE_MARRY();
        send.req_cid = req_cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_AGREE_MARRY, send);
    }

    public void RecvMarryAgree(object obj)
    {
        B2C_LOVERS_AGREE_MARRY packet = obj as B2C_LOVERS_AGREE_MARRY;
        marry_agree_data = packet;
        if (RecvMarryAgreeEvent != null)
            RecvMarryAgreeEvent();
    }

    public void RecvBcMarryAgree(object obj)
    {
        B2C_LOVERS_AGREE_MARRY_BC packet = obj as B2C_LOVERS_AGREE_MARRY_BC;
        marry_agree_bc_data = packet;
        if (RecvBcMarryAgreeEvent != null)
            RecvBcMarryAgreeEvent();
    }

    public void SendApplyDivorce(bool is_force)
    {
        is_send_get_lovers_info = false;
        _lovers_info_uptime = 0;
        C2B_LOVERS_APPLY_DIVORCE cs = new C2B_LOVERS_APPLY_DIVORCE();
        cs.is_force = is_force;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_APPLY_DIVORCE, cs);
    }

    public void RecvApplyDivorce(object obj)
    {
        B2C_LOVERS_APPLY_DIVORCE divorce = obj as B2C_LOVERS_APPLY_DIVORCE;
    }

    public void SendAgreeDivorce()
    {
        is_send_get_lovers_info = false;
        _lovers_info_uptime = 0;
        C2B_LOVERS_AGREE_DIVORCE cs = new C2B_LOVERS_AGREE_DIVORCE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_AGREE_DIVORCE, cs);
    }

    public void RecvAgreeDivorce(object obj)
    {
        B2C_LOVERS_AGREE_DIVORCE divorce = obj as B2C_LOVERS_AGREE_DIVORCE;
        // Raises the update event without touching lovers_info. Listeners see the cached record
        // until a fresh fetch; SendAgreeDivorce has already reset the throttle for that fetch.
        if (LoversInfoUpEvent != null)
            LoversInfoUpEvent();
    }

    public void SendCancleDivorce()
    {
        C2B_LOVERS_CANCLE_DIVORCE cs = new C2B_LOVERS_CANCLE_DIVORCE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_CANCLE_DIVORCE, cs);
    }

    public void RecvCancleDivorce(object obj)
    {
        B2C_LOVERS_CANCLE_DIVORCE cancle_divorce = obj as B2C_LOVERS_CANCLE_DIVORCE;
    }

    public void SendGetMarryFriends()
    {
        // null means the list is pending; IsRecvGetMarryFriends reports arrival by checking it.
        en_marry_friends = null;
        C2B_LOVERS_GET_MARRY_FRIENDS cs = new C2B_LOVERS_GET_MARRY_FRIENDS();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_GET_MARRY_FRIENDS, cs);
    }

    public void RecvGetMarryFriends(object obj)
    {
        B2C_LOVERS_GET_MARRY_FRIENDS packet = obj as B2C_LOVERS_GET_MARRY_FRIENDS;
        // A packet with no list still yields an empty list, so the pending state ends and
        // IsRecvGetMarryFriends returns true.
        en_marry_friends = new List<PackFriend.FriendsData>();
        bool is_null = packet.lovers_list == null;
        if (!is_null)
            en_marry_friends = packet.lovers_list;

        if (EnMarryFriendsUpEvent != null)
            EnMarryFriendsUpEvent();
    }

    public bool IsRecvGetMarryFriends()
    {
        return en_marry_friends != null;
    }

    public void SendFetchMarryGift()
    {
        C2B_LOVERS_FETCH_MARRY_GIFT cs = new C2B_LOVERS_FETCH_MARRY_GIFT();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_FETCH_MARRY_GIFT, cs);
    }

    public void RecvFetchMarryGift(object obj)
    {
        B2C_LOVERS_FETCH_MARRY_GIFT packet = obj as B2C_LOVERS_FETCH_MARRY_GIFT;
        BaseMM.notice.ShowTip(Lang.GetString("FETCH_MARRY_GIFT_OK"));
    }

    public void SendGetLoverRingBuyInfo()
    {
        C2B_WEDDING_WEDRING_INFO cs = new C2B_WEDDING_WEDRING_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_WEDRING_INFO, cs);
    }
    
    public void RecvLoverRingBuyInfo(object obj) {
        B2C_WEDDING_WEDRING_INFO packet = obj as B2C_WEDDING_WEDRING_INFO;
        // Missing lists keep the values already held. The silver cost is always overwritten by the
        // packet value.
        bool is_null = packet.ring_ids == null;
        if(!is_null)
            lover_ring_buyinfo.ring_ids = packet.ring_ids;
        if(packet.had_buy_item != null)
            lover_ring_buyinfo.had_buy_item = packet.had_buy_item;
        lover_ring_buyinfo.first_ring_costsilver = packet.first_ring_costsilver;

        if (LoverRingBuyInfoUpdate != null){
            LoverRingBuyInfoUpdate();
        }
    }
    
    public void SendBuyLoverRing(int equip_id) {
        C2B_WEDDING_WEDRING_BUY cs = new C2B_WEDDING_WEDRING_BUY();
        cs.item_id = equip_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_WEDDING_WEDRING_BUY, cs);
    }

    /// <summary>
    /// Shows a yes/no dialog when another player sends a summon. Yes sends choice 1 and No sends
    /// choice 2 through ConfirmLoverZhaohuan.
    /// </summary>
    void ReceiveLoverZhaohuan(object obj) {
        B2C_LOVERS_EVOKE resp = obj as B2C_LOVERS_EVOKE;
        object[] msg = new object[]{
            "ReceiveLoverZhaohuan_",
            PluginMM.role.model.mr_gcid,
            "_",
            resp.gcid
        };
        UnityEngine.Debug.Log(string.Concat(msg));

        // 自己发起的就忽略
        bool is_monitor_exist_dialog = PluginMM.role.model.mr_gcid != resp.gcid && p != null && p.Visible;
        if(is_monitor_exist_dialog) {
            return;
        }
        // A summon this player started comes back too and is ignored here.
        if(PluginMM.role.model.mr_gcid == resp.gcid)
            return;

        p = CommonMessagePanel.ShowYesNo(Lang.GetString("LOVER_ZHAOHUAN_TITLE"), Lang.GetString("LOVER_ZHAOHUAN_CONTENT"), () =>
        {
            ConfirmLoverZhaohuan(1);
        }, () =>
        {
            ConfirmLoverZhaohuan(2);
        }, "");
    }

    void ReceiveLoverRefuseZhaohuan(object obj) {
        B2C_LOVERS_EVOKE_CHOICE resp = obj as B2C_LOVERS_EVOKE_CHOICE;
        object[] msg = new object[]{
            "ReceiveLoverRefuseZhaohuan_",
            PluginMM.role.model.mr_gcid,
            "_",
            resp.gcid,
            "_",
            resp.op_id
        };
        UnityEngine.Debug.Log(string.Concat(msg));
        // 自己发起的就忽略
        if(PluginMM.role.model.mr_gcid == resp.gcid)
            return;

        // 2 matches the No button's choice in ReceiveLoverZhaohuan, so a tip is shown only when
        // the partner declined.
        if(resp.op_id == 2) {
            BaseMM.notice.ShowTip(Lang.GetString("LOVER_ZHAOHUAN_REFUSE"));
        }
    }

    public void ConfirmLoverZhaohuan(int choice)
    {
        C2B_LOVERS_EVOKE_CHOICE cs = new C2B_LOVERS_EVOKE_CHOICE();
        // Only 1 or 2 are passed by the dialog callbacks, and both fit in the byte field.
        cs.op_id = (byte)choice;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_LOVERS_EVOKE_CHOICE, cs);
        UnityEngine.Debug.Log("ConfirmLoverZhaohuan_" + choice);
    }

    /// <summary>
    /// Married means a partner id above 0 and a divorce_status other than 3. While divorce_status
    /// is 1, the marriage counts only until divorce_timeout_time. Example: a timeout of 5000 gives
    /// true at server time 4999 and false at 5001.
    /// </summary>
    public bool IsMarried()
    {
        bool rst;
        if(lovers_info.lover_cid > 0 && lovers_info.divorce_status != 3) {
            if(lovers_info.divorce_status == 1) {
                rst = lovers_info.divorce_timeout_time >= TimeUtils.GetServerTimeSec();
            } else {
                rst = true;
            }
        } else {
            rst = false;
        }
        return rst;
    }

    void RecvLoverOnlineStatus(object obj) {
        M2C_LOVERS_ONLINE_STATUS resp = obj as M2C_LOVERS_ONLINE_STATUS;
        lover_online_status = resp;
        if (LoverOnlineStatusChangeEvent != null)
            LoverOnlineStatusChangeEvent();
    }

    /// <summary>
    /// Test helper. It gives the role a placeholder partner id of 1 if it has none, flips the
    /// online flag between 0 and 1, and raises the online event. That event also drives the
    /// fight-status recompute subscribed in OnAppInit.
    /// </summary>
    public void DebugToggleLoverOnlineStatus()
    {
        Character cur_role = PluginMM.role.model.role;
        if(cur_role.lover_cid == 0) {
            cur_role.lover_cid = 1;
        }
        if(lover_online_status == null) {
            lover_online_status = new M2C_LOVERS_ONLINE_STATUS();
        }
        lover_online_status.lover_is_online = (lover_online_status.lover_is_online != 0) ? 0 : 1;
        if (LoverOnlineStatusChangeEvent != null)
            LoverOnlineStatusChangeEvent();
    }

    /// <summary>
    /// The server is told only when the numeric status changes. A change of target alone only
    /// raises the local event.
    /// </summary>
    private void UpdateLoverFightRadixStatus() {
        int status;
        LoverFightRadixTarget target;
        CalculateLoverFightRadixInfo(out status, out target);
        bool is_changed = false;

        if(status != lover_fight_radix_status) {
            lover_fight_radix_status = status;
            is_changed = true;

            Hashtable request = new Hashtable();
            request.Add("near_partner_status", status);
            PluginApp.network.SendPacket(OpCodes_C2S.C2M_FIGHT_UPDATE_FIGHT_RADIX, request);
        }

        if(target != lover_fight_radix_target) {
            lover_fight_radix_target = target;
            is_changed = true;
        }

        if (is_changed && LoverFightRadixStatusChangeEvent != null)
            LoverFightRadixStatusChangeEvent();
    }

    /// <summary>
    /// Produces status 999 when unknown or not applicable, 1 when the online partner is absent from
    /// the team, and 2 when the partner is in the team. Checks run in order and return early: first
    /// entry into a scene done, partner id set, partner online, then a scene that maps to a target.
    /// </summary>
    static void CalculateLoverFightRadixInfo(out int status, out LoverFightRadixTarget target) {
        status = 999;
        target = LoverFightRadixTarget.None;

        // 如果不是在场景中，这时无法知道同队情况
        if(!PluginMM.scene.HasPostFirstEnterScene)
            return;

        // 没情缘
        Character cur_role = PluginMM.role.model.role;
        if(cur_role.lover_cid == 0)
            return;

        // 情人不在线
        M2C_LOVERS_ONLINE_STATUS peer_status = PluginMM.lovers.model.lover_online_status;
        bool is_lover_online = peer_status != null && peer_status.lover_is_online != 0;
        if(!is_lover_online)
            return;

        // 如果场景不对
        ISceneBehavior cur_scene_behavior = PluginMM.scene.CurrentBehavior;
        int cityid = PluginMM.scene.model.scene_id;
        // Scene types are tested in this order and the first match wins. The scene id check is
        // reached only when none of the behavior types match.
        if(cur_scene_behavior is SublineControl)
            target = LoverFightRadixTarget.All;
        else if(cur_scene_behavior is OutDoorBossControl)
            target = LoverFightRadixTarget.Monster;
        else if(cur_scene_behavior is OutdoorControl)
            target = LoverFightRadixTarget.Monster;
        else if(cityid == 51000)
            target = LoverFightRadixTarget.Boss;

        if(target == LoverFightRadixTarget.None)
            return;

        // 如果情人不在队伍中
        bool is_lover_in_team = PluginMM.team.model.IsMyLoverInTeam();
        // The status is reached only with a target chosen. Example: partner online in an outdoor
        // scene and not in the team gives Monster with status 1.
        status = is_lover_in_team ? 2 : 1;
    }
}
