/*
 * Partial chat panel that subscribes to the chat model's log-update event in OnInit and
 * unsubscribes in OnTerm. Each update, and each OnShow, rebuilds the panel through OnDlgShow. The
 * first call of OnDlgShow looks up the child widgets. Every call then clears the role and message
 * lists, refills them for the current view channel, refreshes channel state and restores the last
 * unsent text. On the first entry into a family-sort scene it switches both the view and send
 * channels to gang. The class also holds a per-channel interval table, an emoji size lookup and
 * native encoder imports.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using mygui2;

public partial class ChatMainDlg : MyPanel2
{
    /// <summary>
    /// Longest allowed voice recording, in seconds.
    /// </summary>
    public const uint VOICE_CHAT_MAX_RECORD_TIME = 10;//10s
    /// <summary>
    /// Written back into the input field on every OnDlgShow.
    /// </summary>
    string m_strLastMsgBeforeClose;
    public List<ChatTargetInfo> m_ChatTargetInfoList = new List<ChatTargetInfo>();
    /// <summary>
    /// Emptied together with m_ChatTargetInfoList on every rebuild in OnDlgShow.
    /// </summary>
    Dictionary<ulong, ulong> m_chatRoleSet = new Dictionary<ulong, ulong>();
    /// <summary>
    /// Backing list for the message list control; OnDlgShow empties it and then rebinds it, so the
    /// control starts each rebuild with no items.
    /// </summary>
    List<ChatMsg> m_list_chat_msg_show = new List<ChatMsg>();

    /// <summary>
    /// Left empty until the first GetChatInterval call fills it.
    /// </summary>
    Dictionary<int, int> mapChatChannel2Interval = new Dictionary<int, int>();
    private int MAX_CH_PIGEON_SHOW_LENGTH = 50;

    float m_downTime = 0f;

    public ChatSendChannelChoosePanel m_chat_send_channel_choose_panel;
    public ChatDisableChannelPanel m_chat_disable_channel_panel;
    public ChatDisableGangPanel m_chat_disable_gang_panel;
    GameObject m_emotion_list;
    /// <summary>
    /// Returns the interval for a chat type from the table, and returns 0 for types not in it. For
    /// example, type 6 gives 3600, type 2 gives 2 and type 5 gives 0.
    /// </summary>
    int GetChatInterval( int iChatType )
    {
        // The table is filled only while it is empty; running the Add calls a second time would
        // throw on the duplicate keys.
        if (mapChatChannel2Interval.Count < 1)
        {
            mapChatChannel2Interval.Add(1, 2);
            mapChatChannel2Interval.Add(2, 2);
            mapChatChannel2Interval.Add(3, 2);
            mapChatChannel2Interval.Add(8, 2);
            mapChatChannel2Interval.Add(4, 2);
            mapChatChannel2Interval.Add(6, 3600);
        }
        int ret;
        if(!mapChatChannel2Interval.TryGetValue(iChatType, out ret))
            return 0;
        return ret;
    }
    protected override void OnInit()
    {
        // From here on, every chat log update calls OnDlgShow, which does nothing while the panel
        // is hidden.
        PluginMM.chat_sys.model.OnUpdateChatLog += OnUpdateChatLog;
    }

    protected override void OnTerm()
    {
        // Drops the same handler added in OnInit so the model stops calling into this panel.
        PluginMM.chat_sys.model.OnUpdateChatLog -= OnUpdateChatLog;
    }

    UnityEngine.UI.List m_chat_list_control;
    UnityEngine.UI.ScrollRect m_chat_list_scrollrect;
    UnityEngine.UI.InputField m_chat_txt;
    private GameObject m_chattxt_input;

    UnityEngine.UI.Button m_btn_choose_channel;
    UnityEngine.UI.Button m_btn_disable_show_channel;

    UnityEngine.UI.Toggle m_btn_channel_pkall;

    ToggleGroup m_view_channel_list;

    UnityEngine.UI.List m_chat_role_list;
    GameObject m_roleemptygo;
    GameObject m_msgemptygo;
    bool m_bFirstGetRoleGangInfo = false;

    UnityEngine.UI.Text m_pigeon_content;
    GameObject m_btn_chat_snd;
    GameObject m_btn_choose_emotion;
    GameObject m_btn_voice_record;
    GameObject m_btn_voice_record_toggle;

    GameObject txt_chat;
    GameObject voice_chat;
    Text m_pigeon_sender_name;

    bool m_bVoiceChat = false;

    void OnTeamStateChange()
    {
        // Only a panel that is viewing the team channel reloads its messages.
        if (PluginMM.chat_sys.model.GetViewChatType() != entity.ChatDefs.CHAT_TYPE_TEAM)
            return;

        RefreshChatMsgList(entity.ChatDefs.CHAT_TYPE_TEAM);
    }

    int m_iChatTypeTempPopMenu = -1;
    ChatTargetInfo m_ctiTempPopMenu;
    RectTransform m_trTempPopMenu;

    float m_fShowNextForLongText=0;

    #region player role Item Show
    /// <summary>
    /// Ids 0–34 and 61–65 give 40, and every other id gives 0. For example, 62 sets isNewEmotion
    /// and returns 40, while 40 falls to the else branch and returns 0.
    /// </summary>
    public int GetFaceSizeHandler(int face_id)
    {
        int faceSize = 0;
        bool isNewEmotion = false;
        if (face_id >= 0 && face_id <= 34)
        {

            faceSize = 40;
        }
        else if (face_id >= 61 && face_id <= 65)
        {
            isNewEmotion = true;
        }
        else
        {
            faceSize = 0;
        }
        if (isNewEmotion)
        {
            faceSize = 40;
        }
        return faceSize;
    }
    #endregion

    private string m_strContent1 = null,
        m_strContent2 = null;
    private int m_iPigeonScrollIdx;
    void OnUpdateChatLog()
    {
        OnDlgShow();
    }

    void ClearChatList()
    {
        m_list_chat_msg_show.Clear();
    }

    void OnTeamInfoChange()
    {
        // As with OnTeamStateChange, this acts only while the team channel is being viewed.
        if (PluginMM.chat_sys.model.GetViewChatType() != entity.ChatDefs.CHAT_TYPE_TEAM)
            return;
        
        RefreshRoleListTeam();
    }

    void OnEmotionSelected(int iFaceIdx)
    {
        // The selected emoji is appended as "#" plus its index, so index 5 adds "#5" to the end of
        // the current text.
        string chatContent = "#" + iFaceIdx.ToString();
        m_chat_txt.text = m_chat_txt.text + chatContent;
    }
    public void SetChatTxt(string strTxt)
    {
        // A null string is ignored and leaves the field unchanged.
        if (null == strTxt)
            return;
        m_chat_txt.text = strTxt;
    }

    #region voice chat module
    static bool m_bRoleShowId = false;
    /// <summary>
    /// Native entry points from the aac-encoder library, called with the Cdecl convention.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("aac-encoder", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public static extern int helper1(IntPtr ar, int size);

    [System.Runtime.InteropServices.DllImport("aac-encoder", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    public static extern int AACEncoder_GetVersion();
 

    #endregion



    #region show dlg UI
    string chat_gang_cmd_color;
    string chat_gang_cmd;
    protected override void OnShow()
    {
        OnDlgShow();

        // The end-edit listener is replaced only on iOS builds with a vercode above this threshold
        // and a supported SDK. Other builds return here with their listeners untouched.
        if (BuilderConfig.vercode > 1552990561 && App.sdk.IsSupported && BuilderConfig.os_name == "ios")
            m_chat_txt.onEndEdit.RemoveAllListeners();
        else
            return;
        m_chat_txt.onEndEdit.AddListener(delegate {

            // Hardware input is hidden only while the field still has focus.
            if (this.m_chat_txt.isFocused)
            {
                if (null != PluginMM.chat_sys)
                    UnityEngine.iOS.Device.hideHardInput();

            }
        });
    }
    void OnDlgShow()
    {
        Log.AddTempLog("");
        // Updates that arrive while the panel is hidden are dropped here.
        if (!IsShow)
            return;

        if (PluginMM.voice_chat.IsSupportVoiceChat)
            PluginMM.voice_chat.TryConnectVoiceChatServer();

        UILogic.RemoveFlagsAll("chat");
        Log.AddTempLog("");

        // m_emotion_list is null only before the first lookup, so this block runs once.
        if (null == m_emotion_list)
        {
            m_emotion_list = FindChild("emotions_list", false, true);
            m_emotion_list.SetActive(false);

            m_btn_disable_show_channel = FindChild<UnityEngine.UI.Button>("", false, true);
            m_btn_choose_channel = FindChild<UnityEngine.UI.Button>("", false, true);
            m_chat_list_scrollrect = FindChild<ScrollRect>("Scroll View_1", false, true);
            m_chat_list_control = FindChild<UnityEngine.UI.List>("Scroll View_1_chat", false, true);
            m_view_channel_list = FindChild<ToggleGroup>("", false, true);
            m_chat_role_list = FindChild<UnityEngine.UI.List>("", false, true);
            // Turns off default selection on the role list's toggle group.
            m_chat_role_list.GetComponent<ToggleGroup>().selectDefault = false;
            m_pigeon_content = FindChild<Text>("pigeon_panel/pigeon_content", false, true);
            m_pigeon_sender_name = FindChild<UnityEngine.UI.Text>("pigeon_panel/pigeon_sender_name", false, true);

            mygui_ext.SetText(m_btn_choose_channel, PluginMM.chat_sys.model.getLangTxt("chat_channel_", PluginMM.chat_sys.model.GetSendChatType()));

            string strViewChannel;
            // The world channel and the other channels select their toggle by different ids;
            // channels other than world use their type name.
            if (PluginMM.chat_sys.model.GetViewChatType() == entity.ChatDefs.CHAT_TYPE_WORLD)
                strViewChannel = "";
            else
                strViewChannel = PluginMM.chat_sys.model.GetChatTypeName(PluginMM.chat_sys.model.GetViewChatType());
            m_view_channel_list.SelectItemById(strViewChannel);

            m_roleemptygo = FindChild("", false, false);
            m_msgemptygo = FindChild("", false, false);
        }

        // Looked up separately, so it is found even after the one-time block has run.
        if (null == m_btn_channel_pkall)
            m_btn_channel_pkall = FindChild<UnityEngine.UI.Toggle>("btn_all_member_select", false, true);

        // Shown only when the member list is non-null and has at least one entry.
        bool bHavePkallMembers = null != PluginMM.chat_sys.model.getPkallMembers() && PluginMM.chat_sys.model.getPkallMembers().Count > 0;
        mygui_ext.SetActive(m_btn_channel_pkall, bHavePkallMembers);

        Log.AddTempLog("", m_pigeon_sender_name == null);
        mygui_ext.SetText(m_pigeon_sender_name, "");

        // Old roles and messages are cleared before the rebuild so that entries from an earlier
        // show do not mix with the new ones.
        ClearChatList();
        m_ChatTargetInfoList.Clear();
        m_chatRoleSet.Clear();
        if (null != m_chat_role_list)
            m_chat_role_list.UpdateItems<ChatTargetInfo>(m_ChatTargetInfoList, updateRoleItem, 0);

        Log.AddTempLog("RefreshRoleList Init {0}", this.m_chatRoleSet == null);

        m_list_chat_msg_show.Clear();
        if (null != m_chat_list_control)
        {
            // The items are removed first and the empty list is then bound, leaving the message
            // control blank before it is refilled.
            m_chat_list_control.RemoveAllItems(false);
            m_chat_list_control.UpdateItems<ChatMsg>(m_list_chat_msg_show, updateChatMsgItem, 0);
        }

        Log.AddTempLog("", PluginMM.chat_sys.model == null);

        // The secret channel is set up through its own path instead of a message refill.
        if (PluginMM.chat_sys.model.GetViewChatType() == entity.ChatDefs.CHAT_TYPE_SECRET)
            InitSecretChatUI();
        else
            RefreshChatMsgList(PluginMM.chat_sys.model.GetViewChatType());

        UpdateViewChannelDot();
        UpdateUIState();

        // Every show starts in text mode, and UpdateChatContentInput applies that mode.
        m_bVoiceChat = false;
        UpdateChatContentInput();
        mygui_ext.SetText(m_chat_txt, m_strLastMsgBeforeClose);
        Log.AddTempLog("", m_strLastMsgBeforeClose);

        ChatTargetInfo cti = PluginMM.chat_sys.model.GetChannelFoucsTarget(entity.ChatDefs.CHAT_TYPE_SECRET);
        if (null != cti)
        {
            // SysMgrChatUiCtrl(false) is called only when the secret channel's focus target has
            // gcid 1 and the secret channel is also the view channel.
            if (cti.gcid == 1 && PluginMM.chat_sys.model.GetViewChatType() == entity.ChatDefs.CHAT_TYPE_SECRET)
                SysMgrChatUiCtrl(false);
        }
        onSetSendChatType(PluginMM.chat_sys.model.GetSendChatType());

        // The rest of the method runs only in family-sort scenes, and only while
        // isFirstEnterJiazuFuben is set.
        if (PluginMM.scene.model.scene_base.scene_sort_id != entity.SceneDefs.SCENE_SORT_ID_FAMILY)
            return;
        if (!PluginMM.chat_sys.isFirstEnterJiazuFuben)
            return;

        // The flag is cleared first, so later shows skip this block.
        PluginMM.chat_sys.isFirstEnterJiazuFuben = false;
        PluginMM.chat_sys.model.setTempChatTarget("");

        // Gang becomes both the view and the send channel. The disable-channel button is made
        // non-interactable, the UI state is refreshed, and the gang messages are reloaded.
        int iChatShowType = entity.ChatDefs.CHAT_TYPE_GANG;
        PluginMM.chat_sys.model.SetViewChatType(iChatShowType);
        m_btn_disable_show_channel.interactable = false;
        UpdateUIState();
        PluginMM.chat_sys.model.SetSendChatType(iChatShowType);
        SysMgrChatUiCtrl(true);
        RefreshChatMsgList(iChatShowType);

        UnityEngine.UI.Toggle channelToggle = FindChild<UnityEngine.UI.Toggle>("", false, true);
        // Turns the channel toggle on so the toggle UI shows the gang channel as selected.
        channelToggle.isOn = true;
    }

    bool m_bShowChatMsgRcvData = false;

    ChatMsg m_current_focus_chatmsg = null;

    /// <summary>
    /// Holds 0 until a role is selected.
    /// </summary>
    private ulong m_gcidSelectedRole = 0;

    #endregion

    ChatMsg m_current_chatmsgPlaying;
}
