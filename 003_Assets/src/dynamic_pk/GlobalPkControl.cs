/*
 * Runs the client's link to a global PK server as a state machine over GlobalPkState, with events
 * for state, status-message and connect/disconnect changes. TryConnectPkServer asks the model for
 * server info, and OnGetPkInfo starts the _GlobalPkLife coroutine on _task. That coroutine opens
 * and registers a GameSocket, reports progress through stateMsg, and then watches for the socket
 * or network closing. Joining and leaving a game move the state between Connected and Entered.
 * IsValidPack filters server packets by the current state, and _ProcessDisconnect decides between
 * a silent reconnect and a kickout prompt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Net;

using mygui2;

internal partial class GlobalPkControl : Control
{
    /// <summary>
    /// StateChangeEvent fires on every real state change, before ConnectEvent or DisconnectEvent.
    /// </summary>
    public event Action     StateChangeEvent;
    public event Action     StateMsgChangeEvent;
    public event Action     ConnectEvent;
    public event Action     DisconnectEvent;

    /// <summary>
    /// Sends the requests (server info, join, login, logout, leave) and holds join_game_id and
    /// join_room_id for automatic re-entry.
    /// </summary>
    public GlobalPkModel    model;

    /// <summary>
    /// The state starts at None, and the single _task created here runs each connection lifecycle.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public override void OnAppInit ()
    {
        __state = GlobalPkState.None;
        _task = new Task (true);
    }

    /// <summary>
    /// Stopping the task ends any running lifecycle coroutine on restart.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        _task.Stop ();
    }

    public bool IsSupportGlobalPk
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        get {
            return true;
        }
    }

    [MethodImpl (MethodImplOptions.NoInlining)]
    public override void OnPostFirstEnterScene ()
    {
        if (!IsSupportGlobalPk) {
            return;
        }
        TryConnectPkServer ();
    }


    public GlobalPkState    state
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        get {
            return __state;
        }
    }

    public string   stateMsg
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        get {
            return __state_msg;
        }
    }

    /// <summary>
    /// Relies on the declaration order of GlobalPkState: every value at or below Disconnect counts
    /// as disconnected, and every value at or above Connected counts as connected.
    /// </summary>
    public bool     IsDisconnect
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        get {
            return (__state <= GlobalPkState.Disconnect);
        }
    }

    public bool     IsConnected
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        get {
            return (__state >= GlobalPkState.Connected);
        }
    }

    public bool     IsEntered
    {
        [MethodImpl (MethodImplOptions.NoInlining)]
        get {
            return (__state == GlobalPkState.Entered);
        }
    }

    /// <summary>
    /// A repeated state is ignored. Otherwise StateChangeEvent fires, and ConnectEvent or
    /// DisconnectEvent fires only when IsConnected flips. For example, Connected to Entered raises
    /// only StateChangeEvent, while Connecting to Connected also raises ConnectEvent.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    private void SetState (GlobalPkState state)
    {
        if (__state == state) {
            return ;
        }
        Log.LogInfo("gps----------[{0}->{1}]", __state, state);
        bool was_connected = IsConnected;
        __state = state;
        if (StateChangeEvent != null) {
            StateChangeEvent ();
        }
        bool is_connected = IsConnected;
        if (was_connected == is_connected) {
            return ;
        }
        if (is_connected) {
            if (null != ConnectEvent) {
                ConnectEvent ();
            }
        } else {
            BaseMM.notice.ShowTip (Lang.GetString ("PK_SERVER_CONNETCTED"), false, false);
            if (null != DisconnectEvent) {
                DisconnectEvent ();
            }
        }
    }

    /// <summary>
    /// Same-value updates are dropped, so StateMsgChangeEvent fires only for new text, even when
    /// the lifecycle loop sets the message every frame.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    private void SetStateMsg (string msg)
    {
        if (__state_msg == msg) {
            return ;
        }
        Log.LogGameState ("[DPK]----------[{0}->{1}]", __state_msg, msg);

        __state_msg = msg;
        if (null != StateMsgChangeEvent) {
            StateMsgChangeEvent ();
        }
    }

    /// <summary>
    /// The request is sent only while disconnected, so repeated calls during Connecting or
    /// Connected do nothing.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public void TryConnectPkServer ()
    {
        if (!IsDisconnect) {
            return ;
        }
        Log.LogGameState ("GPS try connect");
        model.SendGetPkInfo ();
    }

    /// <summary>
    /// Rechecks IsDisconnect so that a late server-info reply cannot start a second lifecycle
    /// beside a running one.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public void OnGetPkInfo (PkServerInfo info)
    {
        if (!IsDisconnect) {
            return ;
        }
        _task.Start (_GlobalPkLife (info));
    }

    /// <summary>
    /// When check_freq is set, TimeUtils.CheckFreq with key "enter-game" and 1000 throttles
    /// repeated calls. The automatic re-entry path passes false to skip that throttle.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public void EnterGame (uint game_id, uint room_id, bool check_freq)
    {
        bool do_it = (!check_freq) || (TimeUtils.CheckFreq ("enter-game", 1000));
        if (do_it) {
            model.SendJoinGame (game_id, room_id);
        }
    }

    /// <summary>
    /// When the dynamic_pk controller is connecting, the Entered state is written there instead of
    /// here. IsValidPack reads that same state in that case.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public void OnJoinGame ()
    {
        if (!PluginMM.dynamic_pk.IsConnectting) {
            SetState (GlobalPkState.Entered);
        } else {
            PluginMM.dynamic_pk.SetState (GlobalPkState.Entered);
        }
        model.SendLoginGame ();
    }

    /// <summary>
    /// Logout is sent before leave. The state drops back to Connected, so the socket stays open and
    /// no DisconnectEvent fires.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public void LeaveGame ()
    {
        if (state != GlobalPkState.Entered) {
            Log.LogError ("not entered state : {0}", state);
            return ;
        }
        Log.LogGameState ("LeaveGame");
        model.SendLogoutGame ();
        model.SendLeaveGame ();
        SetState (GlobalPkState.Connected);
    }

    /// <summary>
    /// Any packet passes while the effective state is Entered.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    public bool IsValidPack (NetPack pack)
    {
        bool    is_valid = false;

        OpCodes_S2C     optype = (OpCodes_S2C)pack.lua_code;
        GlobalPkState   state = this.state;
        if (PluginMM.dynamic_pk.IsConnectting) {
            state = PluginMM.dynamic_pk.state;
        }
        if (state == GlobalPkState.Entered) {
            return true;
        }
        string          opname = optype.ToString ();
        switch (optype) {
            case OpCodes_S2C.PKB2C_TIANMO_BOSS_KILLER_GET:
            case OpCodes_S2C.PKB2C_DIANJIANG_GET_INFO:
            case OpCodes_S2C.PKB2C_GET_CHARM_RANK:
            case OpCodes_S2C.PKB2C_SHENYUAN_GET_BOSS_INFO:
            case OpCodes_S2C.PKB2C_GIVE_CHARM_PK:
            case OpCodes_S2C.PKB2C_JOIN_CHARM_ACTIVITY:
            case OpCodes_S2C.PKB2C_ACTIVE_GET_INFO:
            // 团队相关
            case OpCodes_S2C.PKB2C_TEAM_INVITE:
            case OpCodes_S2C.PKB2C_TEAM_GET_CH_TEAM:
            case OpCodes_S2C.PKB2C_TEAM_GET_TEAM_LIST:
            case OpCodes_S2C.PKB2C_TEAM_GET_ROOM_LIST:
            case OpCodes_S2C.PKB2C_FINALWAR_TOP3:
            case OpCodes_S2C.PKB2C_NEW_GANG_BATTLE_RAND_SCENE:
            case OpCodes_S2C.PKB2C_GET_PK_WANFA_CAN_JOIN_INFO:
            // 聊天
            case OpCodes_S2C.B2C_CHAT:
            // 调试
            case OpCodes_S2C.P2C_OPTIMIZE_DEBUG_FLAGS:
            // 系统
            case OpCodes_S2C.B2C_RED_FLAGS:
            case OpCodes_S2C.M2C_RED_FLAGS:
            case OpCodes_S2C.M2C_MINERAL_WAR_ATTACK_RESULT:
            case OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST:
            case OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST_MEMBERS:
            case OpCodes_S2C.M2C_COMMON_ERROR:
                is_valid = true;
                break;
            // Outside the explicit list, a packet is accepted only if its opcode name begins with
            // one of three prefixes. Anything else is logged as a warning and rejected.
            default:
                if (opname.StartsWith ("PK_TEAM_")) {
                    is_valid = true;
                } else if (opname.StartsWith ("GANG_BATTLE_")) {
                    is_valid = true;
                } else if (opname.StartsWith ("MINERAL_WAR_")) {
                    is_valid = true;
                } else {
                    Log.LogWarning("invalid S2C [{0}]", optype);
                    is_valid = false;
                }
                break;
        }
        return is_valid;
    }

    /// <summary>
    /// Unregisters and closes the socket, clears the auto-enter flag and returns to Disconnect.
    /// Only after that will TryConnectPkServer and OnGetPkInfo accept a new attempt.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    private void _GlobalPkClearup ()
    {
        Log.LogGameState ("_GlobalPkClearup");
        if (_socket != null) {
            PluginApp.network.SetGlobalPkSocket (null);
            _socket.Close ("_GlobalPkClearup");
            _socket = null;
        }
        _auto_enter_game = false;
        SetState (GlobalPkState.Disconnect);
        PluginMM.wanfa.HideWanfaPanel ();
    }

    /// <summary>
    /// _GlobalPkClearup is passed to Task.SetLeave as the teardown for this lifecycle. The socket
    /// is registered with the network layer before the connect subtask runs.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    private IEnumerator _GlobalPkLife (PkServerInfo info)
    {
        Task.SetLeave (_GlobalPkClearup);
        PluginMM.mainRole.StopAll (true);
        SetState (GlobalPkState.Connecting);

        _socket = new GameSocket ("GPCK-LINK", true);

        // 注册Proxy管理
        PluginApp.network.SetGlobalPkSocket (_socket);
        Log.LogGameState ("_GlobalPkLife start");

        // register server
        ServerInfoProxy proxy = BaseMM.base_loader.model.server_proxy;

        Task.RunSubTask (_socket.ConnectAndRegister (info.host, info.ip, info.port, proxy.proxy_aid
                                      , proxy.upid, proxy.token));

        SocketInfo  sock_info = _socket.sock_info;
        // Registration has a 10-second limit in real time. For example, a start at 100.0 s gives
        // up with "connect timeout" at 110.0 s.
        float   next_warning_time = Time.realtimeSinceStartup + 10.0f;

        // The loop polls once per frame and turns each socket state into a status message. A dead
        // socket ends it with "connect failed".
        while (sock_info.state != ConnectState.RegisterOK) {
            if (!_socket.IsAlive) {
                SetStateMsg ("connect failed");
                yield break;
            }
            if (Time.realtimeSinceStartup >= next_warning_time) {
                SetStateMsg ("connect timeout");
                yield break;
            }
            if (sock_info.state == ConnectState.Connect) {
                SetStateMsg (Lang.GetString ("PK_NET_CONNECT_OK"));
            } else if (sock_info.state == ConnectState.InWaitingList) {
                SetStateMsg (Lang.GetString ("PK_NET_IN_WAITING", sock_info.QueueSize));
            } else if (sock_info.state == ConnectState.Error) {
                SetStateMsg (sock_info.msg);
            } else {
                SetStateMsg ("connecting : " + sock_info.state);
            }
            yield return null;
        }
        // 设置连接状态
        SetState (GlobalPkState.Connected);

        // The auto-enter flag is set only by a kickout reconnect. It is cleared before the join so
        // that it fires once.
        if (_auto_enter_game) {
            // 进入请求中
            Log.LogGameState ("try entering game");
            _auto_enter_game = false;
            EnterGame ((uint)model.join_game_id, (uint)model.join_room_id, false);
        }
        Log.LogGameState ("_GlobalPkLife DONE");

        // After registration, the loop checks between yields of 500 whether the main network or
        // this socket has closed.
        while (true) {
            if (PluginApp.network.IsClosed) {
                SetStateMsg ("network closed");
                Log.LogGameState ("_GlobalPkLife NG");
                yield break;
            }
            if (_socket.IsClosed) {
                SetStateMsg ("disconnected");
                // Disconnect handling runs as a called subtask before this coroutine ends.
                yield return Task.Call (_ProcessDisconnect ());
                throw new Exception ();
            }
            yield return 500;
        }
    }

    /// <summary>
    /// The server is told about the disconnect first. If no game was entered, the connection
    /// restarts without asking the player.
    /// </summary>
    [MethodImpl (MethodImplOptions.NoInlining)]
    private IEnumerator _ProcessDisconnect ()
    {
        Log.LogGameState ("_ProcessDisconnect");
        model.SendDisconnnectPkServer ();
        // _task.Stop comes before TryConnectPkServer because that call does nothing until the
        // state is back at or below Disconnect.
        if (!IsEntered) {
            Log.LogGameState ("[PKDA]reconnect without kickout");
            _task.Stop ();
            TryConnectPkServer ();
            yield break;
        }
        PluginMM.mainRole.StopAll (true);

        SimpleAlert alert = SimpleAlert.Show (Lang.GetString ("PK_KICKOUT_1")
                                              , Lang.GetString ("PK_KICKOUT_2")
                                              , Lang.GetString ("PK_KICKOUT_3"));
        // A Result of 0 means the alert is still unanswered. If the main network closes meanwhile,
        // the alert is hidden and nothing more is done.
        while (alert.Result == 0) {
            if (PluginApp.network.IsClosed) {
                Log.LogGameState ("[PKDA]network closed while kickout");
                ((MyPanel2)alert).Hide ();
                yield break;
            }
            yield return null;
        }
        // A Result of 1 means reconnect. Any other answer only stops the task.
        if (alert.Result == 1) {
            Log.LogGameState ("[PKDA]now to reconnect after kickout");
            _task.Stop ();
            PluginMM.scene.ClearBehaviour ();
            // Set after _task.Stop because _GlobalPkClearup resets this flag. The next lifecycle
            // then re-enters the game from model.join_game_id and join_room_id.
            _auto_enter_game = true;
            TryConnectPkServer ();
        } else {
            Log.LogGameState ("[PKDA]stop after kickout");
            _task.Stop ();
        }
    }

    private Task    _task;
    private GlobalPkState   __state;
    private string  __state_msg;
    /// <summary>
    /// The socket is non-null only between the start of _GlobalPkLife and _GlobalPkClearup. During
    /// that time it is also registered as the network's global PK socket.
    /// </summary>
    private GameSocket  _socket;
    private bool    _auto_enter_game;
}
