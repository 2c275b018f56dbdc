/*
 * Tracks the client's connection to a separate voice chat server and routes voice message
 * recording, download and playback through a recorder panel. OnAppInit and OnPostFirstEnterScene
 * start a request for server info, the server-info reply starts the _VoiceChatServerLife coroutine
 * on _task, and that coroutine opens a GameSocket, waits for registration, then polls until the
 * socket or the main network closes. Connection progress is kept in __state and __state_msg, and
 * the matching events fire only when a value actually changes. Voice clips are files keyed by
 * voice_id: they are played locally if present, and requested from the server otherwise.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Net;

/// <summary>
/// Values are compared by order: None is 0, so Connecting is 1, Connected is 2 and Entered is 3,
/// and IsConnected relies on Connected and Entered being the two highest.
/// </summary>
enum VoiceChatState : int
{
    Disconnect = -1,      // 失去连接
    None = 0,
    Connecting,           // 正在连接
    Connected,            // 已连接服务器
    Entered,              // 成功进入房间
}

class VoiceChatControl : Control
{
    public VoiceChatModel model;
    event Action _event_onStateChange;
    event Action _event_onStateMsgChange;
    event Action _event_OnConnect;
    GameObject m_goRecordButton;
    event Action<VOICE_DATA_INFO> _onVoiceDataSendOK;
    event Action<string> _onPlayVoiceBegin;
    event Action<string> _onPlayVoiceEnd;
    /// <summary>
    /// Runs the server-life coroutine; stopping it ends the current connection attempt or watch
    /// loop.
    /// </summary>
    Task _task;
    /// <summary>
    /// Voice socket owned by the running server-life coroutine; it is also registered with
    /// PluginApp.network and cleared in _VoiceChatClearup.
    /// </summary>
    GameSocket _socket;
    public event Action StateChangeEvent { add { _event_onStateChange += value; } remove { _event_onStateChange -= value; } }
    public event Action StateMsgChangeEvent { add { _event_onStateMsgChange += value; } remove { _event_onStateMsgChange -= value; } }
    public event Action OnConnectEvent { add { _event_OnConnect += value; } remove { _event_OnConnect -= value; } }
    public event Action<VOICE_DATA_INFO> onVoiceDataSendOK { add { _onVoiceDataSendOK += value; } remove { _onVoiceDataSendOK -= value; } }
    public event Action<string> onPlayVoiceBegin { add { _onPlayVoiceBegin += value; } remove { _onPlayVoiceBegin -= value; } }
    public event Action<string> onPlayVoiceEnd { add { _onPlayVoiceEnd += value; } remove { _onPlayVoiceEnd -= value; } }

    public override void OnAppInit()
    {
        PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;

        // Starting at None lets the first TryConnectVoiceChatServer call pass its state check.
        __state = VoiceChatState.None;
        _task = new Task(true);
        PluginMM.role.model.RoleLevelUpEvent += RoleLevelUpEvent;
    }

    // 在不完全初始化的语音系统下，下载并播放语音
    public void NoInitDownloadAndPlayVoiceDataFile(int vrt,string voice_id)
    {
        // IsSupportVoiceChat always returns true, so this always asks to connect, and the request
        // is ignored unless the state is None or Disconnect.
        if (IsSupportVoiceChat)
        {
            //试图连接语音服务器
            TryConnectVoiceChatServer();
        }
        string str = RecordButtonBehaviourBase.getVoiceDataFilePath(voice_id);
        // A missing file triggers only a download request; the data comes back through
        // SaveVoiceDataFile, and this method does not play it.
        if (!File.Exists(str))
        {
            //下载
            PackVoiceChat.C2V_GET_VOICE_CHAT_DATA req = new PackVoiceChat.C2V_GET_VOICE_CHAT_DATA();
            req.voice_id = voice_id;
            req.gcid = PluginMM.role.model.role.gcid;
            // The value is cast to a byte, so vrt is expected to be between 0 and 255.
            req.vrt = (byte)vrt;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2V_GET_VOICE_CHAT_DATA, req);
        }
        else
        {
            //播放本地语音
            PlayLoalVoiceDataFile(vrt, voice_id);
        }
    }

    //
    //用语音的ID，获得语音的长度（秒）
    //
    public int GetVoiceSeconds(string voice_id)
    {
        int i;
        string str;

        // The duration is whatever follows the last underscore, e.g. "abc_12" gives index 3,
        // substring "12" and result 12; with no underscore the index is -1 and the whole id is
        // parsed.
        i = voice_id.LastIndexOf('_');
        str = voice_id.Substring(i + 1);
        // A trailing underscore leaves an empty suffix, which counts as 0 seconds; any other
        // non-numeric suffix makes int.Parse throw FormatException.
        if (str == "")
            str = "0";
        int len = int.Parse(str);
        return len;
    }

    //点击了连接
    void OnClickChatLink(string id)
    {
        // 语音链接 格式L:voice_id
        if (!id.StartsWith("L:"))
        {
            return;
        }
        // The whole link text is parsed for a voice_id parameter; if none is found, voice_id is
        // null.
        Dictionary<string, string> param = TextParser.ParseUrl(id, null);
        string voice_id = StringDictUtils.GetString(param, "voice_id", null);
        // Chat links always play with vrt 1.
        DownloadAndPlayVoiceDataFile(1,voice_id);
    }

    #region 主界面语音控制（隶属于UIVoiceChatExpression）

    public void MainUiVoiceChatCtr(bool isReset = false, bool islvup = false)
    {
        // Voice buttons open only when the role's level reaches this function's unlock level and
        // the platform check below also passes.
        int level_limit = PluginMM.func_open.GetLevelLimit(58);
        bool open = PluginMM.role.model.role.level >= level_limit
            && (!BaseApp.IsLyTw || BuilderConfig.os_name == "windows");
        if (open)
        {
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceWorld, true);
            // With isReset the gang button is shown and the pk button hidden; without it, the
            // reverse.
            if (isReset)
            {
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceGang, true);
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoicePkall, false);
            }
            else
            {
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceGang, false);
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoicePkall, true);
            }
            // Only a level-up call goes on to pick the buttons by scene, which overrides the
            // choice made just above.
            if (!islvup)
            {
                return;
            }
            if (PluginMM.best_team.IsCurrentBestTeamScene())
            {
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceGang, false);
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoicePkall, true);
            }
            else
            {
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceGang, true);
                PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoicePkall, false);
            }
        }
        else
        {
            // VoiceHongBao is only ever closed here; this method never opens it.
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceWorld, false);
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceGang, false);
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoicePkall, false);
            PluginMM.mainui.main_panel.bottom_bar2.SetIconLogicOpen(MainButtonMode.VoiceHongBao, false);
        }
    }

    /// <summary>
    /// Passes isReset and islvup as true, so the scene check decides between the gang and pk
    /// buttons.
    /// </summary>
    void RoleLevelUpEvent()
    {
        MainUiVoiceChatCtr(true, true);
    }
    #endregion
    
    /// <summary>
    /// Stopping the task ends any running connection coroutine when the app restarts.
    /// </summary>
    public override void OnRestart()
    {
        _task.Stop();
    }

    public bool IsSupportVoiceChat
    {
        get
        {
            return true;
        }
    }

    public override void OnPostFirstEnterScene()
    {
        if (IsSupportVoiceChat)
        {
            //连接服务器
            TryConnectVoiceChatServer();
            // Refreshes the main UI voice buttons on first scene entry, using the same logic as a
            // level-up.
            RoleLevelUpEvent();
        }

    }

    VoiceChatState __state;

    public VoiceChatState state { get { return __state; } }

    string __state_msg;

    public string stateMsg { get { return __state_msg; } }

    /// <summary>
    /// True for Connected and Entered, false for Disconnect, None and Connecting.
    /// </summary>
    public bool IsConnected { get { return state >= VoiceChatState.Connected; } }

    public bool IsEntered { get { return state == VoiceChatState.Entered; } }

    void SetState(VoiceChatState state)
    {
        // Repeated calls with the same state are ignored, so StateChangeEvent fires once per real
        // transition.
        if (__state == state)
            return;
        Log.LogGameState("VoiceChatControl.SetState:", __state, state);
        __state = state;
        if (_event_onStateChange != null)
            _event_onStateChange();
    }

    void SetStateMsg(string msg)
    {
        // Same change-only rule as SetState, so a message set on every poll frame notifies only
        // when its text changes.
        if (__state_msg == msg)
            return;
        Log.LogGameState("VoiceChatControl.SetStateMsg:", __state_msg, msg);
        __state_msg = msg;
        if (_event_onStateMsgChange != null)
            _event_onStateMsgChange();
    }

    // 尝试连接语音服务器，不管服务器是否注册
    public void TryConnectVoiceChatServer()
    {
        // Only an idle or dropped connection sends a new server-info request, so repeated calls
        // while connecting do nothing.
        if (state != VoiceChatState.None && state != VoiceChatState.Disconnect)
        {
            return;
        }

        Log.LogGameState("VoiceChatControl.TryConnectVoiceChatServer");
        model.SendGetVoiceChatServerInfo();
    }

    // 获取到了语音服务器地址
    // 未连接时启动新的语音服务器监护线程
    public void OnGetVoiceChatServerInfo(VoiceChatServerInfo info)
    {
        // Extra server-info replies that arrive while a connection is in progress or up are
        // ignored, so only one life coroutine runs at a time.
        bool do_task = state == VoiceChatState.None || state == VoiceChatState.Disconnect;

        if (do_task)
            _task.Start(_VoiceChatServerLife(info));
    }

    public bool IsValidPack(NetPack pack)
    {
        OpCodes_S2C op = (OpCodes_S2C)pack.lua_code;
        if (state == VoiceChatState.Entered)
            return true;
        if (op == OpCodes_S2C.B2C_CHAT
        || op == OpCodes_S2C.PKB2C_ACTIVE_GET_INFO
            || op == OpCodes_S2C.PKB2C_TEAM_GET_TEAM_LIST
            || op == OpCodes_S2C.PKB2C_TEAM_GET_ROOM_LIST
            || op == OpCodes_S2C.PKB2C_TEAM_GET_CH_TEAM
            || op == OpCodes_S2C.PKB2C_TEAM_INVITE)
        {
            return true;
        }

        return true;
    }

    /// <summary>
    /// Detaches and closes the voice socket if there is one, then marks the state Disconnect so
    /// TryConnectVoiceChatServer will accept a new attempt.
    /// </summary>
    void _VoiceChatClearup()
    {
        Log.LogGameState("VoiceChatControl._VoiceChatClearup disconnect when leave");
        if (_socket != null)
        {
            PluginApp.network.SetVoiceSocket(null);
            _socket.Close("VoiceChatControl._VoiceChatClearup disconnect when leave");
            _socket = null;
        }
        SetState(VoiceChatState.Disconnect);
    }

    // 语音系统的监护线程
    IEnumerator _VoiceChatServerLife(VoiceChatServerInfo info)
    {
        // Registers _VoiceChatClearup as this task's leave handler.
        Task.SetLeave(_VoiceChatClearup);
        SetState(VoiceChatState.Connecting);
        _socket = new GameSocket("voice server", false);
        // The socket is handed to the network layer before connecting.
        PluginApp.network.SetVoiceSocket(_socket);
        Log.LogGameState("VoiceChatControl._VoiceChatServerLife connect");
        ServerInfoProxy proxy = BaseMM.base_loader.model.server_proxy;
        // The connect-and-register routine is started as a sub-task, and the loop below checks its
        // progress through sock_info.
        Task.RunSubTask(_socket.ConnectAndRegister(info.host, info.ip, info.port, proxy.proxy_aid, proxy.upid, proxy.token));

        SocketInfo sock_info = _socket.sock_info;
        // The 10-second limit uses real time, so it is not affected by Time.timeScale.
        float time_out = Time.realtimeSinceStartup + 10;

        // 检查连接
        while (sock_info.state != ConnectState.RegisterOK)
        {
            // A dead socket or a timeout ends the coroutine with only an error message set; the
            // state stays Connecting.
            if (!_socket.IsAlive)
            {
                SetStateMsg("TXT_VOICE_CHAT_CONNECT_ERROR");
                yield break;
            }
            if (Time.realtimeSinceStartup >= time_out)
            {
                SetStateMsg("TXT_VOICE_CHAT_CONNECT_TIME_OUT");
                yield break;
            }

            // Each frame shows a status message for the current phase, including the queue size
            // while waiting in line.
            if (sock_info.state == ConnectState.Connect)
                SetStateMsg(Lang.GetString("TXT_VOICE_CHAT_CONNECTING"));
            else if (sock_info.state == ConnectState.InWaitingList)
                SetStateMsg(Lang.GetString("TXT_VOICE_CHAT_QUEUING", sock_info.QueueSize));
            else if (sock_info.state == ConnectState.Error)
                SetStateMsg(sock_info.msg);
            else
                SetStateMsg(string.Concat("TXT_VOICE_CHAT_CONNECT_ERROR_UNKOWN", sock_info.state));
            yield return null;
        }

        // Reached only after the registration state reaches RegisterOK.
        SetState(VoiceChatState.Connected);
        if (_event_OnConnect != null)
            _event_OnConnect();
        Log.LogGameState("VoiceChatControl.TCP connect ok");

        // 监测连接状态
        while (!PluginApp.network.IsClosed)
        {
            // While the main network is open, the voice socket is checked repeatedly; a closed
            // voice socket starts the reconnect path.
            if (_socket.IsClosed)
            {
                SetStateMsg("TXT_VOICE_CHAT_DISCONNECT");
                yield return Task.Call(_ProcessDisconnect());
                throw new Exception();
            }
            yield return 100;
        }

        // When the main network closes, the loop ends with a status message only and no state
        // change.
        SetStateMsg("TXT_VOICE_CHAT_SERVER_CLOSED");
        Log.LogGameState("VoiceChatControl._VoiceChatServerLife end");
    }

    // 连接断开后重新连接语音服务器
    IEnumerator _ProcessDisconnect()
    {
        Log.LogGameState("VoiceChatControl._ProcessDisconnect");
        Log.LogGameState("VoiceChatControl._ProcessDisconnect stop task");
        // Stopping the task ends the life coroutine that called this one.
        _task.Stop();
        // Sends a new server-info request if the state has returned to None or Disconnect; a new
        // reply then starts a fresh life coroutine.
        TryConnectVoiceChatServer();
        yield break;
    }

    /// <summary>
    /// Asks the recorder panel whether a voice clip is playing.
    /// </summary>
    public bool IsVoicePlaying()
    {
        return m_VoiceRecorderPanel.IsVoicePlaying();
    }
    #region 语音


    //语音界面
    public VoiceRecorderPanel m_VoiceRecorderPanel;

    //语音发送成功
    public void TriggerEvent_onVoiceDataSendOK(VOICE_DATA_INFO vdi)
    {
        Log.LogInfo("语音 send ok sys use:{0};{1}", vdi.vrt, vdi.voice_id);
        // Attaches the record button from the latest InitVoiceOnce or StartVoiceRecorder call
        // before subscribers see the data.
        vdi.goRecordButton = m_goRecordButton;
        // The local copy for this voice_id is deleted before listeners are notified of the
        // successful send.
        m_VoiceRecorderPanel.DeleteVoiceDataFile(vdi.voice_id);
        if (_onVoiceDataSendOK != null)
        {
            _onVoiceDataSendOK(vdi);
        }
    }

    //语音播放完毕
    public void TriggerEvent_onPlayVoiceEnd(string voice_id)
    {
        // Forwards the finished voice_id to subscribers of onPlayVoiceEnd.
        if (_onPlayVoiceEnd != null)
        {
            _onPlayVoiceEnd(voice_id);
        }
    }

    //保存接收到语音数据
    // 服务器发来的‘C2V_GET_VOICE_CHAT_DATA’
    // 系统使用的文件名存储语音数据
    public void SaveVoiceDataFile(string voice_id, byte[] voiceData)
    {
        // Received data is dropped if the recorder panel has not been created.
        if (null != m_VoiceRecorderPanel)
        {
            m_VoiceRecorderPanel.SaveVoiceDataFile(voice_id, voiceData);
        }
    }

    //播放本地（系统使用文件名存储）语音数据
    public void PlayLoalVoiceDataFile(int vrt, string voice_id)
    {
        if (null != m_VoiceRecorderPanel)
        {
            // The begin event fires before playback starts, and only when the panel exists.
            if (null != _onPlayVoiceBegin)
            {
                _onPlayVoiceBegin(voice_id);
            }
            m_VoiceRecorderPanel.PlayLocalVoiceDataFile(vrt, voice_id);
        }
    }

    //预备要一次录音
    public void PrepareRecorderStart()
    {
        // Does nothing if the recorder panel has not been created.
        if (null != m_VoiceRecorderPanel)
        {
            m_VoiceRecorderPanel.PrepareRecorderStart();
        }
    }

    //显示录音界面
    public void ShowRecorderPanel(bool bShow)
    {
        // Creates or hides the recorder panel through the shared ShowPanel helper; most recorder
        // methods depend on this panel.
        ShowPanel(ref m_VoiceRecorderPanel, bShow);
    }

    //初始化录音，再开始要一次录音
    public void InitVoiceOnce(GameObject goBtnRecord, uint uMinSeconds, uint uMaxSeconds, bool bVoice2TxtNeeded)
    {
        // The device is reset before each new recording setup.
        m_VoiceRecorderPanel.ResetAudioDevice();
        m_goRecordButton = goBtnRecord;
        // Set up with vrt 1, without starting recording.
        m_VoiceRecorderPanel.InitVoice(goBtnRecord, 1, bVoice2TxtNeeded, uMinSeconds, uMaxSeconds);
    }

    //开始录音
    public void StartVoiceRecorder(GameObject btn_go, int vrt,  bool bVoice2TxtNeeded = false,int iMinSeconds = 0, int iMaxSeconds = (int)ChatMainDlg.VOICE_CHAT_MAX_RECORD_TIME)
    {
        // Same setup as InitVoiceOnce, but with the caller's vrt and a default maximum of
        // ChatMainDlg.VOICE_CHAT_MAX_RECORD_TIME, and recording starts right away.
        m_VoiceRecorderPanel.ResetAudioDevice();

        //要一次录音
        m_goRecordButton = btn_go;
        // The minimum and maximum seconds are cast to uint for the panel.
        m_VoiceRecorderPanel.InitVoice(btn_go, vrt,  bVoice2TxtNeeded, (uint)iMinSeconds, (uint)iMaxSeconds);

        //开始录音
        m_VoiceRecorderPanel.StartRecorderNow();
    }

    //在主UI界面上下载播放语音数据文件
    public void DownloadAndPlayVoiceDataFile(int vrt, string voice_id)
    {
        // Prepares the panel for playback only: no record button, no speech-to-text and zero time
        // limits.
        m_VoiceRecorderPanel.ResetAudioDevice();
        m_VoiceRecorderPanel.InitVoice(null, vrt, false, 0, 0);
        // Then plays the file if it exists locally, or requests it from the server.
        NoInitDownloadAndPlayVoiceDataFile(vrt,voice_id);
    }
    #endregion
    /// <summary>
    /// Passes the call to the recorder panel, and does nothing if the panel does not exist.
    /// </summary>
    public void crash_test()
    {
        if (null == m_VoiceRecorderPanel)
        {
            return;
        }
        m_VoiceRecorderPanel.crash_test();
    }
    /// <summary>
    /// Same null guard as crash_test, then passes the call to the panel's crash_by_cpp.
    /// </summary>
    public void crash_by_cpp()
    {
        if (null == m_VoiceRecorderPanel)
        {
            return;
        }
        m_VoiceRecorderPanel.crash_by_cpp();
    }
}
