/*
 * Wires the chat model into the app at init by registering server opcode callbacks and subscribing
 * to the team, gang and per-second tick events. Each tick advances the queued pigeon message
 * display and refreshes the chat log. Every fourth tick it also drops expired hongbao ids and
 * toggles the VoiceHongBao bottom-bar icon. Team-state and gang-leave events reload or clear chat
 * history and raise OnUpdateChatLog only when something changed. IsSublineShow separately decides
 * whether a subline entry qualifies for display from role level and the subline list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using entity;
using PackTeam;

#pragma warning disable 0505
public partial class ChatSysModel : Model
{
    public override void OnAppInit()
    {
        PluginApp.UpdatePer1sEvent += updatePersecod;

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_QUERY_UKEY_BY_GCID, OnRcvQueryUkeyByGcid, typeof(areaCombine.B2C_QUERY_UKEY_BY_GCID));
        // The ukey query result is relayed from this event into OnQueryUkeyByGcidChatLogFix, so
        // the chat log can act on results raised by the B2C_QUERY_UKEY_BY_GCID handler.
        PluginMM.chat_sys.model.OnQueryUkeyByGcid += (statusCode, strUkey, gcid) =>
        {
            OnQueryUkeyByGcidChatLogFix(statusCode, strUkey, gcid);
        };

        PluginMM.team.model.TeamStateChangeEvent += OnTeamStateChange;

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_QUERY_BAN_STATUS, onRcvBanStatus, typeof(PackChat.B2C_QUERY_BAN_STATUS));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_BAN_FORBID, onRcvBanForbid, typeof(PackChat.B2C_BAN_FORBID));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHAT_BEAST_TEAM_MSGS, onRcvBestTeamMsg, typeof(PackChat.B2C_CHAT_BEAST_TEAM_MSGS));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_OPEN_HONGBAO, onRcvOpenHongBao, typeof(PackChatHongBao.B2C_OPEN_HONGBAO));

        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_TEAM_INVITE, OnRcvTeamInvite, typeof(PackTeam.PKB2C_TEAM_INVITE));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHAT, OnRcvChatMsg, typeof(PackChat.B2C_CHAT));

        OpcodeMap.AddCallback(typeof(PackBarrage.M2C_BARRAGE_MSG), ON_M2C_BARRAGE_MSG);

        PluginMM.gang.model.OnLeaveGang += OnLeaveGang;
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TEAM_INVITE, OnRcvGangTeamInvite, typeof(PackTeam.B2C_GANG_TEAM_INVITE));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_QUERY_LAST_MSGS, OnRcvQueryLastMsgs, typeof(PackChat.B2C_QUERY_LAST_MSGS));

        base.OnAppInit();
    }

    void OnTeamStateChange()
    {
        // Outside a team, the team channel is cleared and listeners are notified only if the clear
        // reported a change; inside a team, listeners are always notified.
        if (PluginMM.team.model.team_state != TeamState.InTeam)
        {
            var bLoad = ChatLog.gs_chatlog.ClearMsgByChannel(ChatDefs.CHAT_TYPE_TEAM, null);
            if (bLoad)
            {
                if (null != OnUpdateChatLog)
                {
                    OnUpdateChatLog();
                }
            }
        }
        else
        {
            if (null != OnUpdateChatLog)
            {
                OnUpdateChatLog();
            }
        }
    }

    void OnLeaveGang()
    {
        // Listeners are notified only when this reload reports a change.
        var bLoad = ChatLog.gs_chatlog.LoadChatLog(true, false);
        if (!bLoad)
        {
            return;
        }

        if (null != OnUpdateChatLog)
        {
            OnUpdateChatLog();
        }
    }

    void updatePersecod()
    {
        UpdatePigeonShowPanel();

        bool bNeedRefreshUi = ChatLog.gs_chatlog.UpdateChatLog(false);
        if (bNeedRefreshUi)
        {
            if (null != OnUpdateChatLog)
            {
                OnUpdateChatLog();
            }
        }

        // Ticks 1 to 3 return early and the fourth runs the hongbao pass and resets the counter,
        // so that pass runs once every four ticks.
        m_updateTimes++;
        if (m_updateTimes <= 3)
        {
            return;
        }

        var nowTime = (int)TimeUtils.GetGameTimeSec();

        // Iterating backwards keeps indices of unvisited entries valid while RemoveAt shifts the
        // list.
        for (var count = m_hongBaoIds.Count - 1; count >= 0; count--)
        {
            var id = ListUtils.SafeGet(m_hongBaoIds, count);

            int expireTime = 0;
            var bGetExpire = m_hongBaoExpire.TryGetValue(id, out expireTime);
            // An id with no stored expiry counts as expired; one whose expiry equals the current
            // second is still kept.
            bool bIsNotExpire = bGetExpire ? expireTime >= nowTime : false;

            if (!bIsNotExpire)
            {
                m_hongBaoIds.RemoveAt(count);
                m_hongBaoExpire.Remove(id);
            }
        }

        // The icon is shown only when unexpired ids remain and function 256 is open.
        if (m_hongBaoIds.Count <= 0)
        {
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceHongBao, false);
        }
        else if (!PluginMM.func_open.IsFuncOpen(256))
        {
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceHongBao, false);
        }
        else
        {
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceHongBao, true);
        }

        m_updateTimes = 0;
    }

    void UpdatePigeonShowPanel()
    {
        var count = ListUtils.SafeGetCount(m_pigeon_list);
        if (0 >= count)
        {
            return;
        }

        var success = PluginMM.chat_sys.PreparePigeonPanel();
        if (!success)
        {
            return;
        }

        var now = Time.time;
        // A zero start time means nothing is on screen yet, so the head message is shown at once;
        // otherwise the head is dropped after CHAT_PIGEON_EXPIRED_SECONDS_SHORT when others are
        // waiting, or after CHAT_PIGEON_EXPIRED_SECONDS when it is the only one.
        if (count >= 2 && m_pigeon_show_begin != 0)
        {
            if (now < m_pigeon_show_begin + CHAT_PIGEON_EXPIRED_SECONDS_SHORT)
            {
                return;
            }

            m_pigeon_list.RemoveAt(0);
        }
        else if (m_pigeon_show_begin != 0)
        {
            if (now < m_pigeon_show_begin + CHAT_PIGEON_EXPIRED_SECONDS)
            {
                return;
            }

            m_pigeon_list.RemoveAt(0);
        }

        // After a removal, the new head is shown and its timer restarts; if the queue emptied, the
        // timer resets and null is passed to listeners before the panel is hidden.
        ChatMsg msg = null;
        if (0 >= ListUtils.SafeGetCount(m_pigeon_list))
        {
            m_pigeon_show_begin = 0;
        }
        else
        {
            msg = m_pigeon_list.ElementAt(0);

            m_pigeon_show_begin = now;
        }

        if (null != OnShowPigeonMsg)
        {
            OnShowPigeonMsg(msg);
        }

        if (ListUtils.SafeGetCount(m_pigeon_list) == 0)
        {
            PluginMM.chat_sys.HidePigeonPanel();
        }
    }

    public void TriggerChatLinkEvent(string strId)
    {
        // Null or empty ids are ignored, as are calls with no subscriber.
        if ((null != strId) && (null != OnClickLinkEvent) && !(strId == ""))
        {
            OnClickLinkEvent(strId);
        }
    }

    void OnRcvTeamInvite(object obj)
    {
        handleTeamInvite(obj, false);
    }

    void OnRcvGangTeamInvite(object obj)
    {
        var msg = (PackTeam.B2C_GANG_TEAM_INVITE)obj;

        // Gang invites unwrap the inner team invite and share the plain invite handler, differing
        // only by the flag.
        handleTeamInvite(msg.msgTeamInvite, true);
    }

    /// <summary>
    /// 请求子权限中是否有展示的
    /// </summary>
    /// <param name="bufBase"></param>
    /// <returns></returns>
    public bool IsSublineShow(ref ActiveSubBase bufBase)
    {
        List<ActiveSubBase> mSublineList = PluginMM.subline.model.GetSublineList(true, 1);
        // With an open level of 30, a role at level 50 returns true here; at level 51 the subline
        // list decides.
        if (PluginMM.role.model.role.level <= (bufBase.sub_active_open_level + 20))//角色等级未超过活动开放等级20级以上时，不进行子权限判断
        {
            return true;
        }
        ActiveSubBase mBufSub;
        // Past the level threshold, only an id that matches one of the last two list entries
        // returns true; an empty list returns false, and a one-entry list checks only that entry.
        if (mSublineList.Count <= 0)
        {
            return false;
        }
        mBufSub = mSublineList[mSublineList.Count - 1];
        if (mBufSub.id == bufBase.id)
        {
            return true;
        }

        if (mSublineList.Count - 2 < 0)
        {
            return false;
        }

        mBufSub = mSublineList[mSublineList.Count - 2];
        if (mBufSub.id == bufBase.id)
        {
            return true;
        }
        return false;
    }
}
