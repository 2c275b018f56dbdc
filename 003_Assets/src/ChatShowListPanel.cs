using System.Collections.Generic;
using UnityEngine;
using mygui2;

// 聊天信息条: 显示当前选中频道 (m_main_select_chat_type, 值同 entity.ChatDefs.CHAT_TYPE_*) 的聊天消息
class ChatShowListPanel : UILogic
{
    public int m_main_select_chat_type = entity.ChatDefs.CHAT_TYPE_WORLD;

    // 主界面的信息条才有 (ChatListMainLogic 设置)
    ChatListMainLogic m_main;

    // 正在显示的消息 (调用者的缓存表)
    List<ChatMsg> m_list_chat_msg_show;

    public void setIsMain(ChatListMainLogic main)
    {
        m_main = main;
    }

    public void resetChatMsgShow(ref List<ChatMsg> list)
    {
        if (list == null)
            list = new List<ChatMsg>();
        list.Clear();
        m_list_chat_msg_show = list;
    }

    // 按选中频道从聊天记录里取消息, 刷到信息条的列表上
    public void RefreshChatMsgList()
    {
        if (m_list_chat_msg_show == null)
            m_list_chat_msg_show = new List<ChatMsg>();
        m_list_chat_msg_show.Clear();
        foreach (ChatMsg msg in ChatLog.gs_chatlog.list_chat_msg_all)
        {
            if (msg.iChatType == m_main_select_chat_type)
                m_list_chat_msg_show.Add(msg);
        }

        // 还没绑定界面时 (主信息条先于它显示), 到自己显示时再刷
        if (!Visible)
            return;
        UnityEngine.UI.List list = gameObject.GetComponentInChildren<UnityEngine.UI.List>();
        if (list != null)
            list.UpdateItems<ChatMsg>(m_list_chat_msg_show, SetMsgItem, 0);
    }

    protected override void OnShow()
    {
        RefreshChatMsgList();
    }

    void SetMsgItem(GameObject item, ChatMsg msg)
    {
        item.SetText(msg.strContent);
    }
}
