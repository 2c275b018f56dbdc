/*
 * Turns system notices and pulled chat history into chat messages. ShowSystemMsg splits a
 * pipe-separated notice into either sender fields or plain text, fills the receiver fields from
 * the local role, stamps the receive time and hands the message to handleChatMsgData.
 * OnRcvQueryLastMsgs sorts a batch of recent messages and replays each through OnRcvChatMsg, then
 * clears local voice data.
 */
using UnityEngine;
using System;
using System.Text;
using System.Runtime.CompilerServices;

public partial class ChatSysModel : Model
{
    /// <summary>
    /// 显示系统消息：
    /// 发送者GCID|发送者昵称|发送者是否GM|发送者VIP|发送者是否在线|发送者职业|发送者性别|发送者unique_key
    /// 超过8段时首段为消息内容，第10段追加到内容
    /// </summary>
    /// <param name="iChannel"></param>
    /// <param name="strTxt"></param>
    /// <param name="noticeType"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowSystemMsg(int iChannel, string strTxt, int noticeType = 0)
    {
        // Channel 7 is rejected through an assertion, and nothing is shown.
        if (iChannel == 7)
        {
            Assert.AssertTrue(false, "");
            return;
        }

        if (noticeType > 0)
        {
            // A positive notice type overrides the channel passed in.
            iChannel = NoticeType2ChatType(noticeType);
        }

        // With the config flag set, notices above type 200 are dropped after the channel is
        // mapped.
        if (noticeType > 200 && BaseApp.config.not_chat_kill_show_system)
            return;

        ChatMsg chatMsg = new ChatMsg();

        var args = strTxt.Split('|');

        // Eight or more fields mean sender data is present; fewer means the whole text is shown as
        // a system message.
        if (args.Length >= 8)
        {
            var index = 0;

            chatMsg.strContent = "";

            // More than eight fields shifts the sender fields by one. For example,
            // "hi|123|Bob|0|2|1|3|1|k|tail" gives content "hi" + "tail" and sender gcid 123.
            if (args.Length > 8)
            {
                index = 1;

                // Text starting with "<" keeps the first field out of the content.
                if (strTxt.Substring(0, 1) != "<")
                {
                    chatMsg.strContent = args[0];
                }

                if (args.Length > 9)
                {
                    chatMsg.strContent = chatMsg.strContent + args[9];
                }
            }

            chatMsg.sender_gcid         = ulong.Parse(args[index]);
            chatMsg.sender_nick         = args[index + 1];
            chatMsg.sender_is_gm        = int.Parse(args[index + 2]) > 0;
            chatMsg.iChatType           = iChannel;
            chatMsg.sender_vip          = int.Parse(args[index + 3]);
            chatMsg.sender_is_online    = int.Parse(args[index + 4]) > 0;
            chatMsg.sender_prof         = int.Parse(args[index + 5]);
            chatMsg.sender_gender       = int.Parse(args[index + 6]);
            chatMsg.sender_unique_key   = args[index + 7];
        }
        else
        {
            chatMsg.sender_gcid = 0;
            chatMsg.sender_nick = Lang.GetString("sys_message");
            chatMsg.iChatType   = iChannel;
            chatMsg.sender_vip  = 0;
            chatMsg.strContent  = strTxt;
            chatMsg.sender_is_online = true;
            chatMsg.sender_unique_key = "";
        }

        chatMsg.recv_gcid       = PluginMM.role.model.role.gcid;
        chatMsg.recv_is_gm      = (PluginMM.role.model.role.gm_level > 0) ? 1 : 0;
        chatMsg.recv_is_online  = true;
        chatMsg.recv_nick       = PluginMM.role.model.role.nick;
        chatMsg.recv_vip        = PluginMM.role.model.role.vip;
        chatMsg.recv_prof       = (byte)PluginMM.role.model.role.prof;
        chatMsg.recv_gender     = (byte)PluginMM.role.model.role.gender;

        chatMsg.recv_unique_key = PluginMM.role.model.role.unique_key;

        // When the sender is the local player, profession and gender come from the local role
        // instead of the parsed fields.
        if (chatMsg.sender_unique_key == PluginMM.role.model.role.unique_key)
        {
            chatMsg.sender_prof     = (byte)PluginMM.role.model.role.prof;
            chatMsg.sender_gender   = (byte)PluginMM.role.model.role.gender;
        }

        if (chatMsg.recv_gcid == PluginMM.role.model.role.gcid)
        {
            chatMsg.recv_prof   = (byte)PluginMM.role.model.role.prof;
            chatMsg.recv_gender = (byte)PluginMM.role.model.role.gender;
        }

        var now = DateTime.Now;

        // Milliseconds are appended after a dot, so the time string is finer than seconds.
        chatMsg.strRcvDT = string.Format("{0}.{1}", TimeUtils.ToDateTimeStr(now), now.Millisecond);

        handleChatMsgData(chatMsg);
    }

    /// <summary>
    /// 拉取最后消息的结果
    /// </summary>
    /// <param name="obj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnRcvQueryLastMsgs(object obj)
    {
        var cmd = obj as PackChat.B2C_QUERY_LAST_MSGS;

        if (null == cmd.lastChatMsgList)
            return;

        //排个序，以免有些时序乱了，先发上来的反而成了后时间
        cmd.lastChatMsgList.Sort(m_lastMsgCompareObj);

        for (var c = 0; c < cmd.lastChatMsgList.Count; c++)
        {
            var chatWithIdx = ListUtils.SafeGet(cmd.lastChatMsgList, c);
            OnRcvChatMsg(chatWithIdx.chat);
        }

        // Voice data is cleared only after every message has been replayed.
        ChatLog.gs_chatlog.ClearLocalVoiceData();
    }
}
