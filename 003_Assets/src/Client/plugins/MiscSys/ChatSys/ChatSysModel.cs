/*
 * Decides whether a received team or gang invite should appear in chat, turns it into a ChatMsg,
 * and sends every chat message through one shared receive path. handleTeamInvite drops invites
 * while either PK mode is entered, asks NeedInviteShow whether the invited activity is open to the
 * local role, copies the sender fields into a ChatMsg and hands it to handleChatMsgData. That
 * method checks the sender key format, records gcid-to-key mappings, logs the message, notifies
 * onRcvChatMsgData subscribers, refreshes the cached GM flag and finally calls AutoPlay for voice
 * messages.
 */
using System;
using System.Linq;
using UnityEngine;
using PackTeam;


public partial class ChatSysModel : Model
{
    /// <summary>
    /// Content must hold at least three '|'-separated fields; the third is the instance id that
    /// decides which activity table is checked.
    /// </summary>
    bool NeedInviteShow(ref PKB2C_TEAM_INVITE teamInvite)
    {
        if (teamInvite == null || teamInvite.content == null)
        {
            return false;
        }

        // Invites sent by the local role always show and skip every activity check.
        if (teamInvite.sender_gcid == PluginMM.role.model.role.gcid)
        {
            return true;
        }

        CounterControl counter = PluginMM.counter;
        string text = teamInvite.content;
        string[] retArr = text.Split('|');
        // The value is parsed as uint and then cast, so a value above int.MaxValue becomes a
        // negative id.
        int instanceId = (int)uint.Parse(retArr[2]);

        // Gang war instances show when their entry is null; otherwise they show only while
        // function 161 is open.
        if (DB.GangWarMap.HasKey(instanceId))
        {
            entity.GangWar gangWar = DB.GangWarMap[instanceId];
            if (gangWar == null)
            {
                return true;
            }
            return PluginMM.func_open.IsFuncOpen(161);
        }

        // Ids missing from ActiveSubBaseMap, or whose game type is missing from ActiveBaseMap,
        // show without further checks.
        if (!DB.ActiveSubBaseMap.HasKey(instanceId))
        {
            return true;
        }

        entity.ActiveSubBase activeSubBase = DB.ActiveSubBaseMap[instanceId];
        if (!DB.ActiveBaseMap.HasKey(activeSubBase.game_type_id))
        {
            return true;
        }

        entity.ActiveBase activeBase = DB.ActiveBaseMap[activeSubBase.game_type_id];

        // The role must reach the larger of the two open levels: with base 30 and sub 40, level 35
        // fails.
        bool levelReached = PluginMM.role.model.role.level >= Math.Max(activeBase.active_open_level, activeSubBase.sub_active_open_level);
        if (!levelReached)
        {
            return false;
        }

        // Type 2 depends on function 53 and type 5 always shows. Type 1 must also pass
        // IsSublineShow and then falls through to the time checks, as all other types do.
        switch (activeBase.game_type_id)
        {
            case 2:
                return PluginMM.func_open.IsFuncOpen(53);
            case 5:
                return true;
            case 1:
                if (!IsSublineShow(ref activeSubBase))
                {
                    return false;
                }
                break;
        }

        // 判断活动邀请是否在活动开启时间内
        if (activeSubBase.sub_counter_id != 0)
        {
            uint subRemainTime = counter.GetRemainTime(activeSubBase.sub_counter_id);
            if (subRemainTime == 0)
            {
                return false;
            }
        }

        // A base counter id of zero or less means no time window. Otherwise the invite shows only
        // while the counter has time left.
        if (activeBase.counter_id <= 0)
        {
            return true;
        }

        uint remainTime = counter.GetRemainTime(activeBase.counter_id);
        return remainTime != 0;
    }

    /// <summary>
    /// obj must be a PKB2C_TEAM_INVITE. bGang switches the chat type from team to gang while
    /// keeping the invite flag.
    /// </summary>
    void handleTeamInvite(object obj, bool bGang)
    {
        PKB2C_TEAM_INVITE teamInvite = (PKB2C_TEAM_INVITE)obj;
        bool b;
        // b is true only when neither globak_pk nor dynamic_pk is entered.
        if (!PluginMM.globak_pk.IsEntered)
        {
            b = !PluginMM.dynamic_pk.IsEntered;
        }
        else
        {
            b = false;
        }
        if (!b)
        {
            return;
        }

        bool needShow = NeedInviteShow(ref teamInvite);
        if (!needShow)
        {
            return;
        }

        ChatMsg chatmsg = new ChatMsg();
        chatmsg.sender_gcid = teamInvite.sender_gcid;
        chatmsg.sender_is_gm = teamInvite.sender_is_gm;
        chatmsg.sender_nick = teamInvite.sender_nick;
        chatmsg.sender_prof = teamInvite.sender_prof;
        chatmsg.sender_gender = teamInvite.sender_gender;
        chatmsg.sender_unique_key = teamInvite.sender_unique_key;
        // For the role's own invites, VIP is taken from the local role instead of the packet.
        if (chatmsg.sender_gcid != PluginMM.role.model.role.gcid)
        {
            chatmsg.sender_vip = teamInvite.sender_vip;
        }
        else
        {
            chatmsg.sender_vip = PluginMM.role.model.role.vip;
        }
        chatmsg.sender_is_online = true;
        chatmsg.iChatType = entity.ChatDefs.CHAT_TYPE_TEAM;
        chatmsg.bIsTeamInvite = true;
        if (bGang)
        {
            chatmsg.iChatType = entity.ChatDefs.CHAT_TYPE_GANG;
        }

        if (chatmsg.sender_unique_key == PluginMM.role.model.role.unique_key)
        {
            chatmsg.sender_prof = (byte)PluginMM.role.model.role.prof;
            chatmsg.sender_gender = (byte)PluginMM.role.model.role.gender;
        }
        if (chatmsg.recv_unique_key == PluginMM.role.model.role.unique_key)
        {
            chatmsg.recv_prof = (byte)PluginMM.role.model.role.prof;
            chatmsg.recv_gender = (byte)PluginMM.role.model.role.gender;
        }

        PackTeam.TEAM_INVITE_INFO info = teamInvite.TeamInviteInfo;
        // Content is decoded only here, after NeedInviteShow has parsed the raw '|' fields.
        chatmsg.strContent = LocalChatUtils.Decode(teamInvite.content);

        handleChatMsgData(chatmsg);
    }

    /// <summary>
    /// Null unique keys are logged as empty strings so the log call gets a value for every field.
    /// </summary>
    void ErrorChatMsg(ChatMsg chatmsg, string str)
    {
        Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208580), chatmsg.sender_gcid, chatmsg.sender_nick, chatmsg.sender_unique_key == null ? "" : chatmsg.sender_unique_key,
            chatmsg.recv_gcid, chatmsg.recv_unique_key == null ? "" : chatmsg.recv_unique_key, chatmsg.bGangCmd,
                chatmsg.bIsTeamInvite, chatmsg.iChatType, chatmsg.strContent);
    }

    /// <summary>
    /// For gcids above 10000, the sender key must split on '_' into exactly two parts whose first
    /// part parses to at least 1000. "1001_55" passes, while "999_55" and "1001_5_5" are logged and
    /// dropped. Gcids of 10000 or less skip this check.
    /// </summary>
    void handleChatMsgData(ChatMsg chatmsg)
    {
        if (chatmsg.sender_gcid > 10000)
        {
            if (chatmsg.sender_unique_key == null)
            {
                ErrorChatMsg(chatmsg, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20313));
                return;
            }
            string[] strArr = chatmsg.sender_unique_key.Split(new char[] { '_' });
            if (null == strArr)
            {
                ErrorChatMsg(chatmsg, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20292));
                return;
            }
            if (2 != strArr.Length)
            {
                ErrorChatMsg(chatmsg, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(20260));
                return;
            }
            if (int.Parse(strArr[0]) < 1000)
            {
                ErrorChatMsg(chatmsg, "invalid sender server id");
                return;
            }
        }

        // Both mappings are stored before the chat log and onRcvChatMsgData subscribers receive
        // the message.
        PluginMM.chat_sys.model.AddGcid2UKey(chatmsg.sender_gcid, chatmsg.sender_unique_key);
        PluginMM.chat_sys.model.AddGcid2UKey(chatmsg.recv_gcid, chatmsg.recv_unique_key);
        ChatLog.gs_chatlog.OnRcvChatMsg(chatmsg);

        if (null != onRcvChatMsgData)
        {
            onRcvChatMsgData(chatmsg);
        }

        // Only an already cached target is updated; no new entry is created.
        if (chatmsg.sender_unique_key != null)
        {
            ChatTargetInfo info = null;
            m_key2ChatTargetInfo.TryGetValue(chatmsg.sender_unique_key, out info);
            if (null != info)
            {
                info.is_special_gm = chatmsg.sender_is_gm;
            }
        }

        AutoPlay(ref chatmsg);
    }

    /// <summary>
    /// True only while the main dialog is shown on the secret chat type and its target key equals
    /// the sender key.
    /// </summary>
    public bool IsChattingWithCurUser(ChatMsg chatmsg)
    {
        bool b = false;

        if (PluginMM.chat_sys.m_chat_main_dialog.IsShow
            && PluginMM.chat_sys.model.GetViewChatType() == entity.ChatDefs.CHAT_TYPE_SECRET
            && GetChatSecretTargetId() == chatmsg.sender_unique_key)
        {
            b = true;
        }

        return b;
    }

    /// <summary>
    /// A local message is consumed once: the flag is cleared and false is returned, so a later call
    /// on the same message goes through the normal checks.
    /// </summary>
    public bool VoiceNeedPlay(ref ChatMsg chatmsg)
    {
        bool auto_play = false;

        if (chatmsg.m_islocal)
        {
            chatmsg.m_islocal = false;
            return false;
        }

        // The role's own voice messages are never auto-played.
        if (chatmsg.sender_gcid == PluginMM.role.model.role.gcid)
        {
            return false;
        }

        int ChatType = chatmsg.iChatType;

        switch (ChatType)
        {
            case entity.ChatDefs.CHAT_TYPE_WORLD:
                {
                    auto_play = BaseApp.config.voice_autoplay_world;
                    break;
                }
            case entity.ChatDefs.CHAT_TYPE_TEAM:
                {
                    auto_play = BaseApp.config.voice_autoplay_team;
                    break;
                }
            case entity.ChatDefs.CHAT_TYPE_SCENE:
                {
                    auto_play = BaseApp.config.voice_autoplay_near;
                    break;
                }
            case entity.ChatDefs.CHAT_TYPE_GANG:
                {
                    auto_play = BaseApp.config.voice_autoplay_gang;
                    break;
                }
            case entity.ChatDefs.CHAT_TYPE_PKALL:
                {
                    auto_play = BaseApp.config.voice_autoplay_pkall;
                    break;
                }

            // Channel types without a config switch never auto-play.
            default:
                {
                    auto_play = false;
                    break;
                }
        }

        return auto_play;
    }

    public void AutoPlay(ref ChatMsg chatmsg)
    {
        if (chatmsg.voice_id != null && chatmsg.voice_id.Length > 0) //如果有语音ID则去请求语音数据
        {
            // This call may clear m_islocal on the message, because it is passed by ref.
            if (VoiceNeedPlay(ref chatmsg))
            {
                PluginMM.voice_chat.DownloadAndPlayVoiceDataFile(1, chatmsg.voice_id);
            }
        }
    }
}
