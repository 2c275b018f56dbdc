/*
 * Keeps one dedicated GameSocket connection to a dynamic global PK server and tracks it through
 * GlobalPkState values. When login info arrives and its reconnect window is still open, the user
 * is asked whether to continue; on yes it connects, requests team data and enters the saved child
 * game. ConnectPkServer starts the _connect coroutine on _task, which waits for socket
 * registration and then keeps watching the socket, handing a dropped connection to
 * _ProcessDisconnect. SetState raises StateChangeEvent and, on crossing the Connected boundary,
 * ConnectEvent or DisconnectEvent. OnAppInit must run before the rest, since it creates _task and
 * subscribes to model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Net;
using mygui2;

class DynamicGlobalPkControl : Control
{
    /// <summary>
    /// Must be assigned before OnAppInit, which subscribes to its EventLoginInfo.
    /// </summary>
    public DynamicGlobalPkModel model;

    // 连接状态
    public event Action StateChangeEvent;
    // 连接状态文字
    public event Action StateMsgChangeEvent;
    /// <summary>
    /// Raised only on the transition from below Connected to Connected or higher, never on moves
    /// within the connected range.
    /// </summary>
    public event Action ConnectEvent;
    public event Action DisconnectEvent;

    // message panel
    public SimpleMessagePanel _message_panel = null;

    // 任务
    Task _task;

    // 标记游戏是否正在连接
    public bool IsConnectting = false;

    // 登陆游戏类型
    int _login_game_type = 0;
    // 进入游戏类型
    int _child_game_type_id = 0;

    // 需要连接socket
    GameSocket _socket;

    public override void OnAppInit()
    {
        // Every other member that touches _task relies on this having run first.
        _task = new Task(true);

        model.EventLoginInfo += HandleEventLoginInfo;

        // Set directly rather than through SetState, so no events fire for the initial value.
        __state = GlobalPkState.None;
    }

    public override void OnRestart()
    {
        _task.Stop();
    }

    public override void OnPostFirstEnterScene()
    {
    }

    // 处理活动信息
    void HandleEventLoginInfo()
    {
        // Ignores missing login info or a non-positive game type.
        if (model.LoginInfo == null || model.LoginInfo.game_type_id <= 0)
        {
            return;
        }

        // 显示参加
        var remine = model.LoginInfo.can_reconnect_time_end;

        // The prompt is offered only while the reconnect end lies in the future: an end of 1000
        // with server time 990 prompts, and an end of 1000 at time 1000 does not.
        var has_remind = remine > TimeUtils.GetServerTimeSec();

        if (!has_remind)
        {
            return;
        }

        // Kept in fields because ContinueGameCallback and LoginCallback run later, after the user
        // answers.
        _login_game_type = model.LoginInfo.game_type_id;

        _child_game_type_id = model.LoginInfo.child_game_type_id;

		// The game type's ActiveBaseMap entry supplies the title shown in the prompt.
		var ab = DB.ActiveBaseMap[_login_game_type];

        string msg = Lang.GetString("global_pk_continue_msg", new object[] { ab.game_title });

        CommonMessagePanel.ShowYesNo("", msg, ContinueGameCallback);
    }

    // 继续游戏
    void ContinueGameCallback()
    {
        // 显示继续游戏
        PluginMM.dynamic_pk.ConnectPkServer(_login_game_type, LoginCallback);
    }

    // 登陆成功后回调
    void LoginCallback()
    {
        //在队伍中
        PluginMM.best_team.model.GetSelfTeamInfo();
        //强制请求报名配置信息
        PluginMM.best_team.model.GetSaiquConfig();
        //真正进入游戏
        PluginMM.dynamic_pk.EnterGame(_child_game_type_id, false);
    }

    // 连接状态
    GlobalPkState __state;
    public GlobalPkState state
    {
        get
        {
            return __state;
        }
    }

    string __state_msg;
    // 连接状态
    public string stateMsg
    {
        get
        {
            return __state_msg;
        }
    }

    // 是否处于未连接状态
    public bool IsDisconnect
    {
        get
        {
            // Relies on enum ordering: any value at or below Disconnect counts as disconnected.
            return state <= GlobalPkState.Disconnect;
        }
    }

    // 是否处于已连接状态
    public bool IsConnected
    {
        get
        {
            // Relies on enum ordering: any value at or above Connected counts as connected.
            return state >= GlobalPkState.Connected;
        }
    }

    public bool IsEntered
    {
        get
        {
            return state == GlobalPkState.Entered;
        }
    }

    // 设置状态
    public void SetState(GlobalPkState state)
    {
        // Setting the same state again raises no events.
        if(state == __state)
        {
            return;
        }

        Log.LogInfo("global pk state change %s -> %s", __state, state);

        // The old connected flag is captured before assignment so the transition can be detected
        // afterwards.
        bool is_connected = IsConnected;

        __state = state;

        if(StateChangeEvent != null)
        {
            StateChangeEvent();
        }

        // 连接时
        if(!is_connected && IsConnected)
        {
            if(ConnectEvent != null)
            {
                ConnectEvent();
            }
            return;
        }

        // 断开连接时
        if(is_connected && !IsConnected)
        {
            Log.LogError("global pk disconnected");
            if(DisconnectEvent != null)
            {
                DisconnectEvent();
            }
            return;
        }
    }

    void SetStateMsg(string msg)
    {
        // An unchanged message raises no event.
        if(__state_msg == msg)
        {
            return;
        }

        Log.LogGameState("global pk state msg %s -> %s", __state_msg, msg);

        __state_msg = msg;

        if(StateMsgChangeEvent != null)
        {
            StateMsgChangeEvent();
        }
    }

    // 连接服务器，在连接成功后执行回调 UI与EVENT处理在社团玩法PLUGIN
    public void ConnectPkServer(int join_game_id, Action call_back)
    {
        if(!IsDisconnect)
        {
            // With a live or pending connection to the same game, no new connection is made and
            // the callback runs at once, even if the state is still Connecting.
            if(join_game_id == model.join_game_id)
            {
                Log.LogError("global pk already connecting, state is %s", state);
                if(call_back != null)
                {
                    call_back();
                }
                return;
            }
        }

        // 已经连接时先断开
        if(!IsDisconnect)
        {
            // A different game id tears down the current connection first; Disconnect zeroes
            // join_game_id, so the new id is assigned only afterwards.
            Disconnect();
        }

        // 用于验证
        model.join_game_id = join_game_id;
        _task.Start(_connect(join_game_id ,call_back));
    }

    public void EnterGame(int child_room_id = 0,bool check_freq = false)
    {
        if(check_freq)
        {
            // When requested, calls are throttled under the "global_pk_enter" key; a throttled
            // call sends nothing.
            if(!TimeUtils.CheckFreq("global_pk_enter", 1000))
            {
                return;
            }
        }

        // A player in a team must confirm before the join request is sent; otherwise it is sent
        // directly.
        if(PluginMM.team.IsTeam)
        {
            string msg = "";
            string title = Lang.GetString("team_in_playing_can_not_join");
            CommonMessagePanel.ShowYesNo(msg, title, () =>
            {
                PluginMM.globak_pk.model.SendJoinGame((uint)model.join_game_id, (uint)child_room_id);
            });
        }
        else
        {
            PluginMM.globak_pk.model.SendJoinGame((uint)model.join_game_id, (uint)child_room_id);
        }
    }

    IEnumerator _connect(int join_game_id, Action call_back)
    {
        // 已经连接时先断开
        if(model.join_game_id > 0 && !IsDisconnect)
        {
            Disconnect();
        }

        PackPKServer.pkserver_address pkserver_address = model.GetAddress(join_game_id);
        // Without an address, only a tip is shown: the state is unchanged and IsConnectting stays
        // as it was.
        if(pkserver_address == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("global_pk_address_not_found"), false, false);
            yield break;
        }

        // 正在连接ing
        IsConnectting = true;
        // 退出时的处理
        Task.SetLeave(_GlobalPkClearup);
        // 销毁等待状态
        PluginMM.mainRole.StopAll(true);
        // 设置状态
        SetState(GlobalPkState.Connecting);
        // 创建socket
        _socket = new GameSocket("socket_dynamic_global", true);
        // 设置玩法socket
        PluginApp.network.SetDynamicGlobalSocket(_socket);
        Log.LogGameState("start connect global pk server");
        // 连接并且等待结果
        ServerInfoProxy server_proxy = BaseMM.base_loader.model.server_proxy;
        // Runs the connect-and-register step with the proxy credentials from the base loader, then
        // polls its result below.
        Task.RunSubTask(_socket.ConnectAndRegister(pkserver_address.host ,pkserver_address.ip, pkserver_address.port, server_proxy.proxy_aid, server_proxy.upid, server_proxy.token));

        SocketInfo sock_info = _socket.sock_info;
        // The ten-second deadline uses real time since startup, so it is not affected by
        // Time.timeScale.
        float timeout = Time.realtimeSinceStartup + 10f;

        // 检测是否可以发送消息
        while(sock_info.state != ConnectState.RegisterOK)
        {
            // A dead socket or the timeout ends the coroutine with only a status message;
            // SetState(Connected) is not reached.
            if(!_socket.IsAlive)
            {
                SetStateMsg("socket closed");
                yield break;
            }

            if(Time.realtimeSinceStartup >= timeout)
            {
                SetStateMsg("connect timeout");
                yield break;
            }

            if(sock_info.state == ConnectState.Connect)
            {
                SetStateMsg(Lang.GetString("connect_proxy_server"));
            }
            else if(sock_info.state == ConnectState.InWaitingList)
            {
                // While queued, the message shows the current queue size.
                SetStateMsg(Lang.GetString("queue_size", sock_info.QueueSize));
            }
            else if(sock_info.state == ConnectState.Error)
            {
                // 处理连接状态
                SetStateMsg("" + sock_info.msg);
            }
            else
            {
                SetStateMsg("connect state: " + sock_info.state);
            }

            yield return null;
        }

        // Only after RegisterOK is the state Connected and the caller's callback run.
        SetState(GlobalPkState.Connected);
        if(call_back != null)
        {
            call_back();
        }
        Log.LogGameState("global pk connected");

        // 检测连接状态
        while(true)
        {
            // When the whole network is closed, the coroutine exits without running disconnect
            // handling.
            if(PluginApp.network.IsClosed)
            {
                SetStateMsg("network closed");
                Log.LogGameState("network closed, exit global pk connect");
                yield break;
            }

            if(_socket.IsClosed)
            {
                SetStateMsg("global pk disconnected");
                // A closed game socket with the network still up is handed to _ProcessDisconnect,
                // which waits for the user or reconnects.
                yield return Task.Call(_ProcessDisconnect());
                throw new System.Exception();
            }

            yield return 500;
        }
    }

    // 断开服务器
    public void Disconnect()
    {
        // 连接
        if(_task.IsRunning)
        {
            // The coroutine is stopped first so its watch loop cannot see the socket closing below
            // and start disconnect handling.
            _task.Stop();
        }

        if(_socket != null)
        {
            // The socket is removed from the network layer before it is closed and dropped.
            PluginApp.network.SetDynamicGlobalSocket(null);
            _socket.Close("玩法断开");
            _socket = null;
        }

        model.join_game_id = 0;

        // 连接停止
        SetState(GlobalPkState.Disconnect);

        IsConnectting = false;
    }

    // 离开游戏
    public void LeaveGame()
    {
        // Leaving is allowed only from Entered: logout and leave are sent, and the state drops
        // back to Connected while the socket stays open.
        if (state == GlobalPkState.Entered)
        {
            Log.LogGameState("leave global pk game");
            PluginMM.globak_pk.model.SendLogoutGame();
            PluginMM.globak_pk.model.SendLeaveGame();
            // 设置状态为已链接
            SetState(GlobalPkState.Connected);
            return;
        }

        Log.LogError("global pk state is %s", state);
    }

    // 返回大厅退出处理
    void _GlobalPkClearup()
    {
        Log.LogGameState("exit global pk logic");

        // Runs as the leave handler registered in _connect, resetting the connecting flag and
        // state.
        IsConnectting = false;

        // 设置状态为未连接
        SetState(GlobalPkState.Disconnect);
    }

    // 处理断开链接
    IEnumerator _ProcessDisconnect()
    {
        Log.LogGameState("process global pk disconnect");

        // 不在游戏中直接重连
        if(!IsEntered)
        {
            // Outside a game, the same join_game_id is reconnected at once, with no callback.
            Log.LogGameState("not in game, reconnect global pk");
            _task.Stop();
            ConnectPkServer(model.join_game_id, null);
            yield break;
        }

        PluginMM.mainRole.StopAll(true);

        // 弹出界面
        var alert = SimpleAlert.Show(Lang.GetString("global_pk_connect_fail"), Lang.GetString("global_pk_connect_fail_msg"), Lang.GetString("cancel"));
        // Result stays 0 while the alert is open; 1 means reconnect, and any other value means
        // cancel.
        while (alert.Result == 0)
        {
            // 网络已关闭
            if(PluginApp.network.IsClosed)
            {
                // If the network closes while the alert is open, the alert is hidden and nothing
                // else happens.
                Log.LogGameState("network closed, hide alert");
                ((MyPanel2)alert).Hide();
                yield break;
            }

            yield return null;
        }

        if(alert.Result == 1)
        {
            Log.LogGameState("alert confirmed, reconnect global pk");
            _task.Stop();
            // Scene behaviour is cleared before reconnecting to the same game id.
            PluginMM.scene.ClearBehaviour();
            ConnectPkServer(model.join_game_id, null);
        }
        else
        {
            Log.LogGameState("alert canceled");
            _task.Stop();
        }
    }
}
