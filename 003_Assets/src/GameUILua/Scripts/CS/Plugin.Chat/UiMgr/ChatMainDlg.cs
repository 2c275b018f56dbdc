/*
 * Builds the chat panel's list of chat targets for the viewed channel and opens the role-view
 * popup when a target is picked. RefreshRoleList dispatches by channel type: team and PKALL
 * rebuild from team or model member lists, gang goes to OnGetRoleGangInfo, and other types scan
 * the global chat log. Each path clears the shared m_ChatTargetInfoList, pushes it to
 * m_chat_role_list, refills it through AddChatTargetInfo or AddChatRole, then toggles the
 * empty-state object and pushes again. PopViewRoleMenu either shows the panel at once or stores
 * the target in the m_*TempPopMenu fields and requests ban status, which
 * ShowViewRoleMenuOnRcvBanStatus later reads.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class ChatMainDlg : mygui2.MyPanel2
{
    /// <summary>
    /// Returns without touching the list when the viewed channel is not team, so a call from
    /// RefreshRoleList leaves the list it already cleared empty and undrawn.
    /// </summary>
    private void RefreshRoleListTeam()
    {
        // 组队频道
        if (PluginMM.chat_sys.model.GetViewChatType() != entity.ChatDefs.CHAT_TYPE_TEAM)
            return;

        // The emptied list is pushed before rebuilding, so old rows are gone even when one of the
        // early returns below is taken.
        m_ChatTargetInfoList.Clear();
        if (null != m_chat_role_list)
            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem);

        if (PluginMM.team.IsTeam)
        {
            entity.Character role = PluginMM.role.model.role;
            if (null == PluginMM.team.model.team_info)
                return;
            if (null == PluginMM.team.model.team_info.members)
                return;

            // 加组队成员
            for (int i = 0; i < PluginMM.team.model.team_info.members.Count; ++i)
            {
                PackTeam.team_member m = PluginMM.team.model.team_info.members[i];
                // Skips the player, members without a key, members without appearance data (needed
                // for prof, gender and head), and robots.
                if (m.unique_key == role.unique_key) continue;
                if (string.IsNullOrEmpty(m.unique_key)) continue;
                if (null == m.appear_base_data) continue;
                if (m.is_robot != 0) continue;
                ChatTargetInfo cti = PluginMM.chat_sys.model.AddChatTarget(
                    m.gcid, m.nick, m.vip, (int)m.appear_base_data.prof, (int)m.appear_base_data.gender, null, m.unique_key, 0,
                    (int)m.appear_base_data.head_id);
                // Robots were skipped above, so this always sets false.
                cti.is_robot = m.is_robot != 0;
                AddChatTargetInfo(cti);
            }
        }

        // Only when PluginMM.globak_pk.IsEntered is false are team invites in the chat log added
        // as targets; every other team message is passed over.
        if (!PluginMM.globak_pk.IsEntered)
        {
            for (int i = 0; i < ChatLog.gs_chatlog.list_chat_msg_all.Count; ++i)
            {
                ChatMsg m = ListUtils.SafeGet(ChatLog.gs_chatlog.list_chat_msg_all, i);

                if (m.iChatType != entity.ChatDefs.CHAT_TYPE_TEAM)
                {
                    continue;
                }

                // 队伍邀请特殊处理
                if (m.bIsTeamInvite)
                {
                    // 组队邀请写入最近消息表
                    AddChatRole(m);
                    continue;
                }
            }
        }

        if (null == m_chat_role_list)
            return;

        if (null != m_roleemptygo)
            m_roleemptygo.SetActive(m_ChatTargetInfoList.Count == 0);

        m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem);
    }

    private void RefreshRoleListPkall()
    {
        // 屠戮之王
        if (PluginMM.chat_sys.model.GetViewChatType() != entity.ChatDefs.CHAT_TYPE_PKALL)
            return;

        m_ChatTargetInfoList.Clear();
        if (null != m_chat_role_list)
            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem);

        entity.Character role = PluginMM.role.model.role;
        // The PKALL list comes from the chat model rather than the team, and its fields are
        // nullable.
        List <PackChat.CHAT_PERSON> members = PluginMM.chat_sys.model.getPkallMembers();
        
        if (null != members)
        {
            for (var i = 0; i < members.Count; ++i)
            {
                var m = members[i];
                if (m.unique_key == role.unique_key) continue;
                if (string.IsNullOrEmpty(m.unique_key)) continue;
                // Entries without a gcid are skipped; missing vip, prof, gender or head id become
                // 0.
                if (!m.gcid.HasValue) continue;

                ChatTargetInfo cti = PluginMM.chat_sys.model.AddChatTarget(
                    m.gcid.Value, m.nick, (int)m.vip.GetValueOrDefault(), m.prof.GetValueOrDefault(), 
                    m.gender.GetValueOrDefault(), null, m.unique_key, 0, m.head_id ?? 0);
                cti.is_robot = false;
                AddChatTargetInfo(cti);
            }
        }

        if (null == m_chat_role_list)
            return;

        if (null != m_roleemptygo)
            m_roleemptygo.SetActive(m_ChatTargetInfoList.Count == 0);

        m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem);
    }

    /// <summary>
    /// With bUpdateShow false the list is rebuilt but neither pushed to the view nor reflected in
    /// the empty-state object.
    /// </summary>
    private void RefreshRoleList(int iChatType, bool bUpdateShow = true)
    {
        m_ChatTargetInfoList.Clear();
        if (bUpdateShow && null != m_chat_role_list)
            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem);

        if (iChatType == entity.ChatDefs.CHAT_TYPE_TEAM)
        {
            RefreshRoleListTeam();
            return;
        }
        else if (iChatType == entity.ChatDefs.CHAT_TYPE_PKALL)
        {
            RefreshRoleListPkall();
            return;
        }
        else if (iChatType == entity.ChatDefs.CHAT_TYPE_GANG)
        {
            OnGetRoleGangInfo();

            return;
        }

        for (int i = 0; i < ChatLog.gs_chatlog.list_chat_msg_all.Count; ++i)
        {
            ChatMsg m = ListUtils.SafeGet(ChatLog.gs_chatlog.list_chat_msg_all, i);
            // A type of 0 or below accepts every message; a positive type accepts only matching
            // messages. Secret messages are excluded only for type 0, so -1 takes all messages, 0
            // all but secret, and a team-type value only team ones.
            bool bCondi1 = ( iChatType <= 0 || m.iChatType == iChatType);
            bool bCondi2 = (iChatType != 0 || m.iChatType != entity.ChatDefs.CHAT_TYPE_SECRET);
            if (bCondi1 && bCondi2)
            {
                AddChatRole(m);
            }
        }

        // 临时会话
        if (iChatType == entity.ChatDefs.CHAT_TYPE_SECRET)
        {
            // 如果从聊天好友（单聊选目标）跳过来，model里应默认设置一个role
            string unique_key = PluginMM.chat_sys.model.getTempChatTarget();
            // The temporary chat target from the model is added even if no log message named it.
            ChatTargetInfo ctiPM = PluginMM.chat_sys.model.GetChatTarget(unique_key);
            if (null != ctiPM)
                AddChatTargetInfo(ctiPM, false, true);
        }

        if (!bUpdateShow)
            return;

        if (null == m_chat_role_list)
            return;

        // for empty info
        if (null != m_roleemptygo)
            m_roleemptygo.SetActive(m_ChatTargetInfoList.Count == 0);

        m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem);
    }

    public void ShowViewRoleMenuOnRcvBanStatus()
    {
        var cti = m_ctiTempPopMenu;
        var trRoleItem = m_trTempPopMenu;
        bool bIsPrivateChat = entity.ChatDefs.CHAT_TYPE_SECRET == m_iChatTypeTempPopMenu;
        // Reads the target, anchor and channel stored by PopViewRoleMenu before it sent the
        // ban-status request.
        PluginMM.other_role.ShowViewPanel(cti.gcid, cti.nick, cti.gender, cti.prof, cti.head_id, cti.head_frame_id, cti.unique_key, trRoleItem,
                                                            !bIsPrivateChat, true, bIsPrivateChat);//是世界聊天才有禁言的功能
    }

    private void PopViewRoleMenu(int iChatType, ChatTargetInfo cti)
    {
        if (cti.is_robot)
        {
            return;
        }

        // Targets with gcid 1 open nothing.
        if (cti.gcid == 1)
        {
            return;
        }

        bool bIsPrivateChat = (iChatType == entity.ChatDefs.CHAT_TYPE_SECRET);

        // Targets with gcid 0 and no key get a tip instead of the popup.
        if (cti.gcid == 0 && string.IsNullOrEmpty(cti.unique_key))
        {
            BaseMM.notice.ShowTip(Lang.GetString("CHAT_TIP_KEY_PLACEHOLDER"), false, false);
            return;
        }

        // Covers an empty key with a nonzero gcid; a null key with a nonzero gcid passes on.
        if (cti.unique_key == "")
        {
            BaseMM.notice.ShowTip(Lang.GetString("CHAT_TIP_KEY_PLACEHOLDER"), false, false);
            return;
        }

        // The popup is anchored to the control that triggered the pick.
        RectTransform trSender = ((Component)_cur_sender).transform as RectTransform;

        ulong killTitle = PluginMM.title.model.getKillTitle();
        // With no kill title the panel is shown at once, with no ban-status query.
        if (killTitle == 0)
        {
            PluginMM.other_role.ShowViewPanel(cti.gcid, cti.nick, cti.gender, cti.prof, cti.head_id, cti.head_frame_id, cti.unique_key, trSender,
                                                            !bIsPrivateChat, true, bIsPrivateChat);//是世界聊天才有禁言的功能
            return;
        }

        // Stored for ShowViewRoleMenuOnRcvBanStatus; a later pick before the reply overwrites
        // them.
        m_iChatTypeTempPopMenu = iChatType;
        m_ctiTempPopMenu = cti;
        m_trTempPopMenu = trSender;
        PluginMM.chat_sys.model.sendReqQueryBanStatus(cti);
    }

    private void SysMgrChatUiCtrl(bool isEnable)
    {
        // An exception is logged instead of thrown; toggles after the failing one are skipped, so
        // the controls can be left partly enabled.
        try
        {
            m_btn_chat_snd.SetActive(isEnable);
            m_btn_voice_record.SetActive(isEnable);
            m_btn_voice_record_toggle.SetActive(isEnable);
            m_btn_choose_emotion.SetActive(isEnable);
            m_chattxt_input.SetActive(isEnable);
        }
        catch (System.Exception e)
        {
            Log.LogError("SysMgrChatUiCtrl error:{0}", e.Message);
        }
    }

}//class
