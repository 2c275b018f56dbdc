/*
 * Keeps the client's chat state: the send and view channel types, channel filter dictionaries, a
 * pigeon message list, the focused target for each channel and a cache of chat targets keyed by
 * unique key, plus events for listeners. On first scene entry it resets this state and sets up the
 * gang and world filters. It then sends a unique-key query for each gcid the chat log needs fixed,
 * or finishes at once if there are none. Replies tagged 2 or 3 go through
 * OnQueryUkeyByGcidChatLogFix, and the reply tagged 3 triggers PostChatInitOk. AddChatTarget
 * creates or refreshes cached entries, which the focus lookups can then return.
 */
using System;
using System.Collections.Generic;

public partial class ChatSysModel : Model
{
    public ChatSysControl control;

    public event Action<ChatMsg> onPigeonMsgAdd;

    public event Action<ChatMsg> onRcvChatMsgData;

    public event Action<int> onSetSendChatType;

    public event Action<ChatMsg> OnShowPigeonMsg;

    public event Action<string> OnClickLinkEvent;

    public event Action<string> OnNotReadSecretMsgCountChanged;

    public event Action OnUpdateChatLog;

    public event Action<UInt64, string, int> OnQueryUkeyByGcid;
    public event Action<string> EventTanmu;

    public Dictionary<string, bool> m_selected_gangchannels = new Dictionary<string, bool>();
    public Dictionary<int, bool> m_selected_channels = new Dictionary<int, bool>();
    private int m_iSendChatType;
    private int m_updateTimes;
    private int m_iViewChatType;
    /// <summary>
    /// Stays null until SetChatViewDisableChannels assigns it, and that setter stores the caller's
    /// dictionary reference as is.
    /// </summary>
    private Dictionary<int, bool> m_view_disable_channels;
    /// <summary>
    /// Like the channel filter, this is null until its setter runs, so every reader must allow for
    /// null.
    /// </summary>
    private Dictionary<string, bool> m_view_disable_gang;

    private List<ChatMsg> m_pigeon_list = new List<ChatMsg>();
    private List<PackChat.CHAT_PERSON> m_pkall_member;
    private float m_pigeon_show_begin;
    public static float PIGEON_SHOW_PART_SECONDS;

    /// <summary>
    /// Holds at most one focused target per channel number. SetChannelFoucsTarget replaces any
    /// earlier target for the same channel.
    /// </summary>
    private Dictionary<int, ChatTargetInfo> m_channel2ChatTarget = new Dictionary<int, ChatTargetInfo>();
    /// <summary>
    /// AddChatTarget reuses the entry for a key it already holds. Callers holding that object
    /// therefore see each later update to it.
    /// </summary>
    private Dictionary<string, ChatTargetInfo> m_key2ChatTargetInfo = new Dictionary<string, ChatTargetInfo>();

    private static float CHAT_PIGEON_EXPIRED_SECONDS_SHORT;

    private static float CHAT_PIGEON_EXPIRED_SECONDS;
    public bool m_bShowSendByGoldDlg;

    private Dictionary<uint, int> g_ban_talk_cid_list = new Dictionary<uint, int>();
    private List<int> m_hongBaoIds = new List<int>();
    private Dictionary<int, int> m_hongBaoExpire = new Dictionary<int, int>();
    private LastMsgCompare m_lastMsgCompareObj = new LastMsgCompare();

    private string m_ukeyTempChatTarget;
    private Dictionary<UInt64, string> m_mapGcid2UKey = new Dictionary<UInt64, string>();
    private bool m_bIsBanTalk;
    private uint m_cidQueryBanTalk;

    public override void OnPostFirstEnterScene()
    {
        m_channel2ChatTarget.Clear();

        m_key2ChatTargetInfo.Clear();

        m_bShowSendByGoldDlg = true;

        m_pigeon_show_begin = 0;

        m_pigeon_list.Clear();

        m_hongBaoIds.Clear();

        m_hongBaoExpire.Clear();

        // These checks are needed because the two view-filter dictionaries only exist after a
        // setter has run.
        if (null != m_view_disable_channels)
        {
            m_view_disable_channels.Clear();
        }

        if (null != m_view_disable_gang)
        {
            m_view_disable_gang.Clear();
        }

        m_iViewChatType = 0;
        m_iSendChatType = 5;

        init_gang_chat_filter();

        init_world_chat_filter();

        List<UInt64> list = ChatLog.gs_chatlog.getAllGcidToFixUKey();
        if (null != list && list.Count > 0)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                // Every request is tagged 2 except the last, which is tagged 3. With three gcids
                // the tags are 2, 2, 3, so initialisation completes when the reply tagged 3
                // arrives.
                sendReqQueryUKeyByGcid(ListUtils.SafeGet(list, i), (i==list.Count-1) ? 3 : 2);
            }
        }
        else
        {
            // With no gcids to fix, no reply will come, so the log load and server queries happen
            // here directly.
            PostChatInitOk();
        }
    }

    void OnQueryUkeyByGcidChatLogFix(UInt64 gcid, string unique_key, int action)
    {
        // Only action 3 finishes initialisation. Any action other than 2 or 3 is ignored and
        // stores nothing.
        if (action == 3)
        {
            AddGcid2UKey(gcid, unique_key);
            PostChatInitOk();
        }
        else if (action == 2)
        {
            AddGcid2UKey(gcid, unique_key);
        }
    }

    private void PostChatInitOk()
    {
        // The local chat log is loaded first, then the server is asked for leave words and for the
        // last messages.
        ChatLog.gs_chatlog.LoadChatLog(false, true);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_QUERY_LEAVEWORD, null);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_QUERY_LAST_MSGS, null);
    }

    public int GetSendChatType()
    {
        int rt;
        // A view type of 1 forces the secret chat type, whatever send type is stored.
        if (GetViewChatType() != 1)
        {
            rt = m_iSendChatType;
        }
        else
        {
            rt = entity.ChatDefs.CHAT_TYPE_SECRET;
        }

        return rt;
    }

    public int GetViewChatType()
    {
        return m_iViewChatType;
    }

    public Dictionary<int, bool> GetChatViewDisableChannels()
    {
        return m_view_disable_channels;
    }

    public Dictionary<string, bool> GetChatViewGangDisable()
    {
        return m_view_disable_gang;
    }

    public void NotReadSecretMsgCountChanged(string ukey)
    {
        if (null != OnNotReadSecretMsgCountChanged)
        {
            OnNotReadSecretMsgCountChanged(ukey);
        }
    }

    public void SetChatViewDisableChannels(Dictionary<int, bool> selected_channels)
    {
        m_view_disable_channels = selected_channels;
    }

    public void SetChatViewDisableGang(Dictionary<string, bool> selected_channels)
    {
        m_view_disable_gang = selected_channels;
    }

    public void SetViewChatType(int iViewChatTypeNew)
    {
        m_iViewChatType = iViewChatTypeNew;
    }

    public ChatTargetInfo GetChatSecretTarget()
    {
        return GetChannelFoucsTarget(entity.ChatDefs.CHAT_TYPE_SECRET);
    }

    public string GetChatSecretTargetId()
    {
        return GetChannelFoucsTargetId(entity.ChatDefs.CHAT_TYPE_SECRET);
    }

    public string GetChannelFoucsTargetId( int uChannel)
    {
        string rt;
        ChatTargetInfo ti;
        if (null == (ti = GetChannelFoucsTarget(uChannel)))
        {
            // An empty string means no target is focused for this channel.
            rt = "";
        }
        else
        {
            rt = ti.unique_key;
        }

        return rt;
    }

    public ChatTargetInfo GetChannelFoucsTarget( int uChannel)
    {
        ChatTargetInfo rt;
        rt = null;
        // On a miss TryGetValue sets rt to null, so a channel that was never set returns null.
        m_channel2ChatTarget.TryGetValue(uChannel, out rt);

        return rt;
    }

    public void SetChannelFoucsTarget(int uChanne, ChatTargetInfo cti)
    {
        bool bContainsKey;
        if (bContainsKey = m_channel2ChatTarget.ContainsKey(uChanne))
        {
            m_channel2ChatTarget[uChanne] = cti;
        }
        else
        {
            m_channel2ChatTarget.Add(uChanne, cti);
        }
    }

    public ChatTargetInfo GetChatTarget(string ukey)
    {
        ChatTargetInfo rt;
        rt = null;
        m_key2ChatTargetInfo.TryGetValue(ukey, out rt);

        return rt;
    }

    public ChatTargetInfo AddChatTarget(UInt64 gcid, string nick, int vip, int prof, int gender, bool? bOnline, string unique_key, int specialGm = 0, int head_id = 0, int head_frame_id = 0)
    {
        // A zero gcid or a null or empty key is logged and rejected with null, and the cache is
        // left unchanged.
        if (0 == gcid || null == unique_key || "" == unique_key)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252026), gcid, unique_key);
            return null;
        }

        ChatTargetInfo cti = null;
        m_key2ChatTargetInfo.TryGetValue(unique_key, out cti);
        if (null == cti)
        {
            cti = new ChatTargetInfo();
            m_key2ChatTargetInfo.Add(unique_key, cti);
        }

        // The local role's own entry is always marked online. For other entries a null bOnline
        // keeps the current is_online value.
        if (unique_key == PluginMM.role.model.role.unique_key || "" == unique_key)
        {
            cti.is_online = true;
        }
        else if (bOnline.HasValue)
        {
            cti.is_online = bOnline.Value;
        }

        cti.gender = gender;
        cti.prof = prof;
        cti.gcid = gcid;
        cti.nick = nick;
        cti.unique_key = unique_key;
        cti.head_id = head_id;
        cti.head_frame_id = head_frame_id;
        // A specialGm of 1 sets the flag and any other nonzero value clears it. The default of 0
        // leaves the stored value as it was.
        if (1 == specialGm)
        {
            cti.is_special_gm = true;
        }
        else if (0 != specialGm)
        {
            cti.is_special_gm = false;
        }

        cti.vip = vip;

        return cti;
    }
}
