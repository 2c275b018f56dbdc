using UnityEngine;
using UnityEngine.UI;
using mygui2;

// 聊天主界面: 按钮名, 私聊角色列表, 输入方式 (the other pieces of ChatMainDlg call these)
public partial class ChatMainDlg : MyPanel2
{
    // 按钮名 (child names: the tree does not hold them, each is named after itself)
    const string btn_name_role_name = "btn_name_role_name";
    const string btn_name_disable_channel_panel = "btn_name_disable_channel_panel";
    const string btn_name_disable_channel_btn = "btn_name_disable_channel_btn";
    const string send_chat_channel_btn = "send_chat_channel_btn";
    const string btn_name_voice_switch = "btn_name_voice_switch";
    const string btn_name_close_dlg = "btn_name_close_dlg";
    const string btn_name_emotion_item = "btn_name_emotion_item";
    const string btn_name_emotion = "btn_name_emotion";
    const string btn_name_emotion_list = "btn_name_emotion_list";
    const string btn_name_gold_share = "btn_name_gold_share";
    const string switch_to_public_btn = "switch_to_public_btn";
    const string btn_name_switch_chat_channel = "btn_name_switch_chat_channel";
    const string btn_name_pigeon = "btn_name_pigeon";
    const string btn_name_guild_pigeon = "btn_name_guild_pigeon";
    const string btn_name_multi_switch_view = "btn_name_multi_switch_view";
    const string btn_name_tip_type_mask = "btn_name_tip_type_mask";
    const string btn_name_txt_send = "btn_name_txt_send";

    // 文本 (lang keys, os name, link pattern: named after themselves)
    const string c_strVoiceOsName = "c_strVoiceOsName";
    const string c_strVoiceClosedTip = "c_strVoiceClosedTip";
    const string c_strLongPressLog = "c_strLongPressLog";
    const string c_strLinkPattern = "c_strLinkPattern";
    const string c_strLinkGroupName = "c_strLinkGroupName";
    const string c_strLinkNotFoundTip = "c_strLinkNotFoundTip";

    // 私聊界面: 刷新私聊角色列表, 选中焦点角色
    public void InitSecretChatUI()
    {
        if (null != m_chat_list_control)
            m_chat_list_control.RemoveAllItems(false);
        m_list_chat_msg_show.Clear();

        RefreshRoleList(entity.ChatDefs.CHAT_TYPE_SECRET, true);
        FocusChatRole(entity.ChatDefs.CHAT_TYPE_SECRET, PluginMM.chat_sys.model.GetChannelFoucsTarget(entity.ChatDefs.CHAT_TYPE_SECRET), true);
        UpdateViewChannelDot();
    }

    // 文字/语音输入切换
    void UpdateChatContentInput()
    {
        if (null == txt_chat)
            txt_chat = FindChild("txt_chat", false, false);
        if (null == voice_chat)
            voice_chat = FindChild("voice_chat", false, false);

        if (null != txt_chat)
            txt_chat.SetActive(!m_bVoiceChat);
        if (null != voice_chat)
            voice_chat.SetActive(m_bVoiceChat);
    }

    // 私聊频道红点: 有未读私聊消息时显示
    void UpdateViewChannelDot()
    {
        string flag_id = "chat/" + PluginMM.chat_sys.model.GetChatTypeName(entity.ChatDefs.CHAT_TYPE_SECRET);
        if (ChatLog.gs_chatlog.NotReadSecretChatCountGetAll() > 0)
            UILogic.AddFlag(flag_id);
        else
            UILogic.RemoveFlag(flag_id);
    }

    // 某角色的未读私聊数变化
    void NotReadSecretMsgCountChanged(string unique_key, bool bUpdateRoleList)
    {
        ChatTargetInfo cti = PluginMM.chat_sys.model.GetChatTarget(unique_key);
        if (null != cti)
            cti.iNotReadCount = ChatLog.gs_chatlog.NotReadSecretChatCountGet(unique_key);

        if (bUpdateRoleList && null != m_chat_role_list)
            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem, 0);

        UpdateViewChannelDot();
    }

    // 角色列表的一项
    void updateRoleItem(GameObject item, ChatTargetInfo cti)
    {
        mygui_ext.SetData(item, cti);
        mygui_ext.SetText(mygui_ext.FindChild(item, "name", false, false), cti.nick);
        GameObject dot = mygui_ext.FindChild(item, "dot", false, false);
        if (null != dot)
            dot.SetActive(cti.iNotReadCount > 0);

        RawImage head = mygui_ext.FindChild<RawImage>(item, "head", false, false);
        if (null != head)
            mygui_ext.SetRawImage(head, getHeadIdPath(cti.head_id, cti.prof, cti.gender));
    }

    // 加入角色列表 (同一角色只加一次)
    void AddChatTargetInfo(ChatTargetInfo cti, bool bUpdateShow = false, bool bInsertFirst = false, bool bFocus = false)
    {
        if (null == cti)
            return;

        if (!m_ChatTargetInfoList.Contains(cti))
        {
            if (bInsertFirst)
                m_ChatTargetInfoList.Insert(0, cti);
            else
                m_ChatTargetInfoList.Add(cti);
        }

        if (bUpdateShow && null != m_chat_role_list)
            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem, 0);

        if (bFocus)
            FoucsRole(cti, true);
    }

    // 聊天消息的对方加入角色列表
    void AddChatRole(ChatMsg m)
    {
        bool bIsMine = m.sender_unique_key == PluginMM.role.model.role.unique_key;
        ChatTargetInfo cti;
        if (bIsMine)
            cti = PluginMM.chat_sys.model.AddChatTarget(m.recv_gcid, m.recv_nick, m.recv_vip, m.recv_prof, m.recv_gender,
                m.recv_is_online, m.recv_unique_key, 0, m.recv_head_id, m.recv_head_frame_id);
        else
            cti = PluginMM.chat_sys.model.AddChatTarget(m.sender_gcid, m.sender_nick, m.sender_vip, m.sender_prof, m.sender_gender,
                m.sender_is_online, m.sender_unique_key, 0, m.sender_head_id, m.sender_head_frame_id);

        AddChatTargetInfo(cti);
    }

    // 选中角色
    void FoucsRole(ChatTargetInfo cti, bool bMoveTo)
    {
        if (null == m_chat_role_list || null == cti)
            return;

        m_chat_role_list.SelectItemByData(cti, true, true);
        if (bMoveTo)
            m_chat_role_list.MoveToItem(cti, false, false);
    }

    // 公会频道: 公会消息的角色
    void OnGetRoleGangInfo()
    {
        m_bFirstGetRoleGangInfo = true;
        m_ChatTargetInfoList.Clear();

        for (int i = 0; i < ChatLog.gs_chatlog.list_chat_msg_all.Count; ++i)
        {
            ChatMsg m = ListUtils.SafeGet(ChatLog.gs_chatlog.list_chat_msg_all, i);
            if (m.iChatType == entity.ChatDefs.CHAT_TYPE_GANG)
                AddChatRole(m);
        }

        if (null == m_chat_role_list)
            return;

        if (null != m_roleemptygo)
            m_roleemptygo.SetActive(m_ChatTargetInfoList.Count == 0);

        m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem, 0);
    }
}
