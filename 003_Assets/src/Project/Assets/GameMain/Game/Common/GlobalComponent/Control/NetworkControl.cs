/*
 * Drives the client's main game connection. A coroutine connects and registers the main socket.
 * Update, run each frame, then drains received packets and filters them through a login state
 * machine (None, Connect, Online, EnterScene). Binary packets are decoded as protobuf or wrapped
 * in a byte reader, hashtable packets first have their OK and err codes shown, and all are
 * dispatched through OpcodeMap. Requests sent while offline play is allowed wait in a list until a
 * reply with their receive opcode arrives, and are resent after the first scene entry that follows
 * a reconnect. Each frame also shows or hides the disconnect, delay and maintenance panels from
 * socket state, and disconnect times are kept so the next scene entry can report the gap.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using PBBase;
using Debug = UnityEngine.Debug;

/// <summary>
/// 网络管理
/// </summary>
class NetworkControl : Control
{
	/// <summary>
	/// Update moves through these states in order: Connect after the gateway registers, Online once
	/// the character base reply arrives, EnterScene on the scene entry reply. ConnectFailed is not
	/// None, so Update still runs in that state, but it drops every packet.
	/// </summary>
	enum LoginState
	{
		None,
		ConnectFailed,
		Connect,
		Online,
		EnterScene
	}
	/// <summary>
	/// While this is None, Update returns at once after the bandwidth update and no packets are
	/// read.
	/// </summary>
	LoginState _login_state;				//登录状态机

	string _last_host;                      //User last login host
	/// <summary>
	/// Passed by ref to GameSocket.IsTimeout each frame without packets, so the timeout check keeps
	/// its value between frames.
	/// </summary>
	float _last_timeout;
	BandwidthStat _bw_stat = new BandwidthStat();
	Task _connect_task;
	network.MaintainPanel _maintain_panel;
	network.DelayPanel _delay_panel;
	Stopwatch _stopwatch;
	/// <summary>
	/// Keeps the last 100 received packets, including ones the login filter drops, for DumpNetDelay
	/// and GetPackList.
	/// </summary>
	MaxSizeList<Net.NetPack> _pack_list = new MaxSizeList<Net.NetPack>(100);		//最近收到的包
	Net.NetPack _cur_disp_pack; //当前正在调度的包
	long _time_last_connect = 0; //连接的最计时间
	/// <summary>
	/// 0 means no disconnect recorded, -1 means a disconnect within 10 s of app focus that is not
	/// reported, and a positive value is the client time in ms.
	/// </summary>
	long _time_last_unexpected_disconnect = 0; //最后在非主动退出情况下断开的时间
	PBDecode.CPBDecode g_PBDecode = new PBDecode.CPBDecode();

	/// <summary>
	/// Pairs a request opcode and payload with the reply opcode whose arrival removes the entry.
	/// </summary>
	class OfflinePack
	{
		public OpCodes_C2S send_op;
		public OpCodes_S2C recv_op;
		public object send_probuf;
	}

	//离线包相关逻辑
	List<OfflinePack> _offline_pack = new List<OfflinePack>();

	/// <summary>
	/// Must run before ConnectServer or OnRestart, which both use _connect_task.
	/// </summary>
	public override void OnAppInit()
	{
		_login_state = LoginState.None;
		_connect_task = new Task(true);
		_stopwatch = new Stopwatch();
	}

	public BandwidthStat GetBandwidthStat() { return _bw_stat;}

	/// <summary>
	/// Copies the list under the same lock Update uses when adding, so the caller gets a snapshot.
	/// </summary>
	public Net.NetPack[] GetPackList()
	{
		lock(_pack_list)
		{
			return _pack_list.List.ToArray();
		}
	}

	public override void OnRestart()
	{
		_login_state = LoginState.None;	//放在stop上会引起当Relogin的时候,还是会自动去重连
		_connect_task.Stop();
		HideDisconnect();
	}

	/// <summary>
	/// 检查是否发生了那些不明原因的断线,并且进行定向统计
	/// </summary>
	void CheckReportDisconnect()
	{
		// No report when there is no earlier connect time or no disconnect after it. The -1 and 0
		// markers also compare as not after the connect. Example: connect at 1,000,000 ms,
		// disconnect at 1,030,000, now 1,045,000 gives "30,15" in whole seconds.
		bool is_after_recv = _time_last_connect <= 0 || _time_last_connect >= _time_last_unexpected_disconnect;
		if (!is_after_recv)
		{
			long now_t = TimeUtils.GetClientTimeMs();
			long dis_from_last_recv = (_time_last_unexpected_disconnect - _time_last_connect) / 1000;
			long dis_from_last_disconnect = (now_t - _time_last_unexpected_disconnect) / 1000;

			string param = string.Format("{0},{1}", dis_from_last_recv, dis_from_last_disconnect);

			PluginMM.plugin_report.ReportPing(param, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421532));
		}

		// Restarts the measurement from this scene entry, so the next disconnect is timed against
		// it.
		_time_last_connect = TimeUtils.GetClientTimeMs();
		_time_last_unexpected_disconnect = 0;
	}

	public override void OnPostFirstEnterScene()
	{
		//player 在这里才创建返回,因此重连时断线消息包一定在这里之后

		OnReconnectProcessOfflinePack(); //这里做发送重连指令
		// Runs after the offline resend, and only once the first scene entry has happened.
		CheckReportDisconnect();
	}

	//- Debug -------------------------------------------------
	public void Debug_NetDelay()
	{
		OnDelayChange(true);
	}
	public void Debug_Maintain()
	{
		// Sets the maintenance flag with an end 60 s ahead, so the next Update shows the
		// MaintainPanel.
		var sock = PluginApp.network.GetMainSockInfo();
		sock.IsMaintain = true;
		sock.MaintainEndTime = System.DateTime.Now.AddSeconds(60);
	}

	//- 延迟提示 -------------------------------------------------
	public void ShowNetDelay() { ShowPanelIfHide<network.DelayPanel>(ref _delay_panel); }

	/// <summary>
	/// true shows the delay panel and writes the packet dump; false only hides the panel.
	/// </summary>
	void OnDelayChange(bool bDelay)
	{
		if (!bDelay)
		{
			HidePanels(_delay_panel);
			return;
		}

		ShowPanelIfHide<network.DelayPanel>(ref _delay_panel);
		DumpNetDelay();
	}

	/// <summary>
	/// Merges the recent sent list with a snapshot of received packets, sorted by cpid ascending.
	/// Each entry prints a send line and/or a receive line for each nonzero opcode. The result goes
	/// to the error log.
	/// </summary>
	public void DumpNetDelay()
	{
		//输出最近的发包和收包
		var dump_list = new List<PackTimeInfo>();

		var list0 = PluginApp.network.GetLastSendList();
		dump_list.AddRange(list0);
		var arr = GetPackList();
		for (int i = 0; i < arr.Length; i++)
		{
			dump_list.Add(new PackTimeInfo(arr[i]));
		}
		dump_list.Sort((a, b) => a.cpid - b.cpid);

		StringBuilder sb = new StringBuilder();
		sb.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421556));
		foreach (var item in dump_list)
		{
			if (item.send_op != 0)
			{
				object send_op = EnumUtils.ToObject(typeof(OpCodes_C2S), (int)item.send_op);
				sb.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421588), item.name, item.time, send_op);
			}
			if (item.recv_op != 0)
			{
				object op = EnumUtils.ToObject(typeof(OpCodes_S2C), (int)item.recv_op);
				sb.AppendFormat(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421638), item.name, item.time, op);
			}
		}

		sb.AppendFormat("\r\n------------------------{0}", AppTime.unscaledTime);
		Log.LogError(sb.ToString());
		Log.AddNetLog("网络断后补偿包:{0}");
	}

	//- Public ----------------------------------
	/// <summary>
	/// 请求连接网关服务器. 一定要先停止所有socket连接.避免出现残留socket连接
	/// </summary>
	public void ConnectServer(ServerInfoProxy server, Action callback)
	{
		// Runs the connect coroutine on _connect_task. The callback fires only after the socket
		// reaches RegisterOK.
		_connect_task.Start(_ConnectServer(server, callback));
	}

	IEnumerator _ConnectServer(ServerInfoProxy server, Action callback)
	{
		SimpleAlert msg_panel = null;
		Log.LogGameState(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423156), server);
		// Resets to None so Update ignores traffic while the new socket connects.
		_login_state = LoginState.None;
		BaseMM.report.ReportPhase(GamePhase.GatewayServer);
		BaseMM.big_loading.SetLoadingTitle(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423212)));
		// Yields one frame so the loading title is set before the socket work starts.
		yield return null;

		_last_host = server.proxy_host;
		var sock = new Net.GameSocket(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423240), true);
		PluginApp.network.SetMainSocket(sock);

		Task.Run(sock.ConnectAndRegister(server.proxy_host, server.proxy_ips, server.port, server.proxy_aid, server.upid, server.token));
		// On leaving the task, the queue alert is hidden, and the socket is closed unless
		// registration reached Connect.
		Task.SetLeave(() =>
		{
			if (msg_panel != null)
				msg_panel.Hide();
			if (_login_state != LoginState.Connect)
				sock.Close(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423112));
		});
		BaseMM.big_loading.SetLoadingTitle(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423252)));

		Net.SocketInfo cur = sock.sock_info;
		string err_desc = null;
		// Polls once per frame. The waiting list shows a queue-size alert, an error shows a
		// message, and any other state just waits.
		while (cur.state != Net.ConnectState.RegisterOK)
		{
			err_desc = null;
			switch(cur.state)
			{
				case Net.ConnectState.InWaitingList:
					err_desc = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423284), cur.QueueSize);
					// The alert is built once, with a button that restarts to server selection.
					// Later frames only update its text.
					if (msg_panel == null)
					{
						msg_panel = new SimpleAlert { txt1 = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423318)) };
						msg_panel.fn1 = () =>
						{
							BaseMM.base_loader.Restart(RestartType.ReSelectServer);
						};
						msg_panel.Show();
					}
					msg_panel.SetDesc(err_desc);
					break;
				case Net.ConnectState.Error:
					err_desc = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423352));
					break;
			}

			if (err_desc != null)
				BaseMM.big_loading.SetLoadingTitle(err_desc);

			// A dead socket ends the coroutine as ConnectFailed, without calling the callback.
			if (!sock.IsAlive)
			{
				//走到这里表示网关连接失败，直接返回
				Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423410));
				_login_state = LoginState.ConnectFailed;
				yield break;
			}
			yield return null;
		}

		//网关服务器Register成功以后，直接返回
		_login_state = LoginState.Connect;
		Log.LogGameState(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(423444));
		if (callback != null)
			callback();
	}
	
	public void Update()
	{
		// Bandwidth is sampled every frame, even before login.
		_bw_stat.Update(PluginApp.network.TotalSendSize, PluginApp.network.TotalRecvSize);

		if(_login_state == LoginState.None)
			return;
		if(BaseMM.login.model.account_info == null)
			return;

		Net.SocketInfo socket_info = PluginApp.network.GetMainSockInfo();
		if(socket_info == null)
		{
			CheckShowDisconnect();
			return;
		}

		// RegisterOK hides the disconnect panel. Error shows it and skips packet draining. Other
		// states fall through and still read packets.
		if(socket_info.state == Net.ConnectState.RegisterOK)
			HideDisconnect();
		else if(socket_info.state == Net.ConnectState.Error)
		{
			CheckShowDisconnect();
			return;
		}

		if(socket_info.IsMaintain)
			ShowPanelIfHide<network.MaintainPanel>(ref _maintain_panel);
		else
			HidePanels(_maintain_panel);

		Net.NetPack pack;
		bool bl = false;

		// Drains packets until none remain or the frame time budget is spent. Anything left is
		// read next frame.
		while(true)
		{
			pack = PluginApp.network.GetNextPacket();
			if(pack == null)
				break;
			bl = true;

			uint lua_code = pack.lua_code;
			OpCodes_S2C op1 = (OpCodes_S2C)lua_code;

			// Recorded before any filtering, so dumps include dropped packets.
			lock(_pack_list)
				this._pack_list.Add(pack);

			// These skipped packets still set bl, so they count as traffic and hide the delay
			// panel.
			if(lua_code == 2)
				continue;
			if(op1 == OpCodes_S2C.M2C_COMMON_EMPTY)
				continue;

			//按登录状态过滤
			if(_login_state == LoginState.Connect)
			{
				// In Connect, any opcode outside this list is logged as a warning and dropped.
				if(op1 != OpCodes_S2C.B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID
					&& op1 != OpCodes_S2C.B2C_CHARACTER_CREATE_NEW_CHARACTER
					&& op1 != OpCodes_S2C.B2C_CHARACTER_GET_CHARACTER_NICK
					&& op1 != OpCodes_S2C.B2C_GET_SERVER_TIME
					&& op1 != OpCodes_S2C.M2C_CHARACTER_GET_CHARACTER_BASE
					&& op1 != OpCodes_S2C.P2C_OPTIMIZE_DEBUG_FLAGS
					&& op1 != OpCodes_S2C.M2C_COMMON_ERROR)
				{
					Log.LogWarning(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421746), op1);
					continue;
				}

				//状态改变:请求角色信息成功
				if(op1 == OpCodes_S2C.M2C_CHARACTER_GET_CHARACTER_BASE)
					_login_state = LoginState.Online;
			}
			else if(_login_state == LoginState.Online)
			{
				// In Online, opcodes outside this list are dropped silently. Only EnterScene
				// passes every opcode.
				if(op1 != OpCodes_S2C.B2C_GET_SERVER_TIME
					&& op1 != OpCodes_S2C.M2C_SCENE_ENTRY
					&& op1 != OpCodes_S2C.M2C_CH_SKILL_SKILLS_INFO_GET
					&& op1 != OpCodes_S2C.M2C_CH_SKILL_SLOT_GET)
					continue;

				//状态改变:角色进入场景
				if(op1 == OpCodes_S2C.M2C_SCENE_ENTRY)
					_login_state = LoginState.EnterScene;
			}
			else if(_login_state != LoginState.EnterScene)
				continue;

			// PK包只调度有效的包
			if(pack.sock_name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(313632)
				|| pack.sock_name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(351456))
			{
				if(!PluginMM.globak_pk.IsValidPack(pack))
					continue;
			}

			// Exposed through CurrentDispPack so handlers can see the packet being dispatched.
			// Cleared after dispatch.
			_cur_disp_pack = pack;
			pack.used = true;
			// Any pending offline requests waiting on this reply opcode are removed.
			RemoveOfflinePack(op1);

			// Decode and dispatch are timed separately. The hashtable path sets only
			// time_dispatch, and a packet with neither payload is logged as an error.
			if(pack.bdata != null)
			{
				//解析数据
				StopwatchUtils.ResetAndStart(_stopwatch);
				DecodeBinaryPacket(lua_code, pack);
				pack.time_decode = (int)_stopwatch.ElapsedMilliseconds;
				Log.AddNetLog(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421792), pack.sock_name, lua_code, op1, pack.time_decode, pack.GetData());

				//进行调度
				StopwatchUtils.ResetAndStart(_stopwatch);
				HandleBinaryPacket(lua_code, pack);
				pack.time_dispatch = (int)_stopwatch.ElapsedMilliseconds;
			}
			else if(pack.ht != null)
			{
				Log.AddNetLog(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421792), pack.sock_name, lua_code, op1, pack.time_decode, pack.GetData());

				StopwatchUtils.ResetAndStart(_stopwatch);
				HandleJsonPacket(lua_code, pack);
				pack.time_dispatch = (int)_stopwatch.ElapsedMilliseconds;
			}
			else
			{
				Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421904), pack.sock_name, pack.packet_id, op1.ToString());
			}
			_cur_disp_pack = null;

			int use_time = pack.time_decode + pack.time_dispatch;
			// Logs a trace when decode plus dispatch exceed 100 ms.
			if(use_time > 100)
			{
				Log.LogWarning("[追踪]\nluacode = {0} OpCodes_S2C = {1} enctype={2}\n" +
					"数据大小 = {3} 解码时间 = {4} 调度时间 = {5}\n二进制数据 = [{6}]\n", lua_code, op1, pack.enc_type, use_time, pack.time_decode, pack.time_dispatch, pack.GetData());
			}

			if(FrameTime.IsFrameTimeout)
				break;
		}

		// Traffic this frame hides the delay panel and skips the timeout check.
		if(bl)
		{
			OnDelayChange(false);
			return;
		}

		float last_t, cur_t;
		PluginApp.network.GetLastTimes(out last_t, out cur_t);
		// Only frames without packets reach this check, which uses a 0.5 threshold.
		if(Net.GameSocket.IsTimeout(last_t, cur_t, ref _last_timeout, 0.5f))
			OnDelayChange(true);
	}

	public Net.NetPack CurrentDispPack { get { return _cur_disp_pack; } }


	//获取客户端发包到现在的时间间隔
	public int GetSendBlockTime()
	{
		float last_t;
		float cur_t;
		int time_span;

		PluginApp.network.GetLastTimes(out last_t, out cur_t);
		if(last_t <= cur_t)
			time_span = 0;
		else
		{
			float time_f = (AppTime.time - last_t);
			time_span = (int)(time_f * 1000);
		}

		return time_span;
	}

	/// <summary>
	/// Protobuf packets are decoded from bdata over [bpos, bpos+bsize) into pb_obj, and a zero size
	/// leaves pb_obj null. Other packets get a BinByteBufReader over the same range, stored in
	/// pack.reader for dispatch.
	/// </summary>
	void DecodeBinaryPacket(uint lua_code, Net.NetPack pack)
	{
		if(pack.is_probuf)
		{
			object pb_obj = null;
			if(pack.bsize > 0)
			{
				// Decodes with a local copy, so pack.bpos is not moved.
				int pos = pack.bpos;
				try
				{
					pb_obj = g_PBDecode.Decode((int)lua_code, ref pos, ref pack.pb_err, ref pack.pb_str, pack.bdata, pack.bpos + pack.bsize);
				}
				catch(Exception e)
				{
					Log.LogError("解析错误={0}", pack.pb_err);
					pb_obj = null;
					// The exception is rethrown only when HandleException does not take it.
					// Otherwise pb_obj stays null and is still dispatched.
					if(!MyExpception.HandleException(e))
						throw;
				}
			}

			if(!string.IsNullOrEmpty(pack.pb_err))
			{
				Log.LogError("pb错误信息={0}", pack.pb_err, lua_code, (OpCodes_S2C)lua_code);
			}

			pack.pb_obj = pb_obj;
			return;
		}

		BinByteBufReader reader = new BinByteBufReader();
		reader.enableTraceBin(App.config.trace_encdec_detail);
		reader.Init(pack.bdata, pack.bpos + pack.bsize, pack.bpos);
		reader.SetPBC(Network.IsPBCBinPkg(lua_code));

		//允许为空。主要测试用
		if(App.config.trace_bin_sndrcv && PBBase.CPBBase.g_pIPBLogger != null)
		{
			string tr_buf_str = "";
			PBBase.CPBBase.Bin2Txt(pack.bdata, pack.bpos, pack.bsize, ref tr_buf_str);
			PBBase.CPBBase.g_pIPBLogger.WriteLog(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(918), "NetworkControl.DecodeBinaryPacket.Size",
				String.Format("opcode(uint):{0} 对应的OpCodes_S2C:{1} 数据大小:{2} Buff:{3}", lua_code, (OpCodes_S2C)lua_code, pack.bsize, tr_buf_str));
		}

		pack.reader = reader;
	}

	void HandleBinaryPacket(uint lua_code, Net.NetPack pack)
	{
		if(pack.is_probuf)
		{
			// Unlike the reader path, protobuf dispatch has no catch here, so exceptions go to the
			// caller of Update.
			OpcodeMap.DispatchProbuf(lua_code, pack.pb_obj);
		}
		else
		{
			try
			{
				OpcodeMap.DispatchMessage(lua_code, pack.reader);
			}
			catch(Exception e)
			{
				if(!MyExpception.HandleException(e))
					throw;
			}
		}
	}

	void HandleJsonPacket(uint lua_code, Net.NetPack pack)
	{
		Hashtable ht = pack.ht;
		if(ht == null)
			return;

		// The OK code is shown but its result is ignored. Only a nonzero err code makes is_ok
		// false.
		ParseOKErrId(ht, "OK", "OK_params", false);
		bool is_ok = !ParseOKErrId(ht, "err", "err_params", true);

		try
		{
			OpcodeMap.DispatchMessage(lua_code, is_ok, ht);
		}
		catch(Exception e)
		{
			if(!MyExpception.HandleException(e))
				throw;
		}
	}

	/// <summary>
	/// Returns true only when the key exists and its value converts to a nonzero int, after showing
	/// that code. Example: {"err":5,"err_params":["a",3]} shows 5 with ["a","3"] and returns true.
	/// A params value that is not an ArrayList is logged and the code is shown without params.
	/// </summary>
	bool ParseOKErrId(Hashtable ht, string str_id, string str_params, bool is_err)
	{
		if(!ht.ContainsKey(str_id))
			return false;

		var mobj = ht[str_id];
		int err = ConvertUtils.ToInt(mobj.ToString());
		if(err == 0)
			return false;

		string[] err_params = null;
		if(ht.ContainsKey(str_params))
		{
			ArrayList param_list = ht[str_params] as ArrayList;
			if(param_list == null)
			{
				Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422348), str_params);
			}
			else
			{
				err_params = new string[param_list.Count];
				for(int i = 0; i < err_params.Length; i++)
					err_params[i] = param_list[i].ToString();
			}
		}

		PluginMM.serverMsgControl.model.ShowErrorMsg(err, err_params);

		return true;
	}


	public string LastError { get; private set; }

	/// <summary>
	/// Requests are kept and sent only when the current scene behavior allows offline play.
	/// Otherwise they are logged as an error and not sent.
	/// </summary>
	public void SendOfflinePack(OpCodes_C2S op1, OpCodes_S2C op2, object probuf)
	{
		if(PluginMM.scene.CurrentBehavior.CanPlayOffline())
		{
			var pack = new OfflinePack();
			pack.send_op = op1;
			pack.recv_op = op2;
			pack.send_probuf = probuf;

			AddOflinePack(pack);
		}
		else
		{
			Log.LogError("出现了不能发包时网络断线");
		}
	}

	void AddOflinePack(OfflinePack pack)
	{
		_offline_pack.Add(pack);
		_SendOfflinePackNow(pack);

		// A pending entry forces the disconnect panel while disconnected, so it is re-evaluated
		// after each add.
		CheckShowDisconnect();
	}

	void _SendOfflinePackNow(OfflinePack pack)
	{
		// An entry without a payload still waits for its reply but sends nothing.
		if (pack.send_probuf == null)
			return;

		PluginApp.network.SendProbuf(pack.send_op, pack.send_probuf);
	}

	void RemoveOfflinePack(OpCodes_S2C op)
	{
		int i = 0;
		OfflinePack pack;
		// Removes every entry with the opcode. i-- keeps the index on the element that shifted
		// into place. Example: [A,B,A] removing A ends as [B].
		for(; i < _offline_pack.Count; i++)
		{
			pack = _offline_pack[i];
			if(pack.recv_op != op)
				continue;

			_offline_pack.Remove(pack);
			i--;
		}
	}

	/// <summary>
	/// 检查是否断线
	/// =true 断线:显示取消弹出框
	/// =false 在线
	/// </summary>
	/// <returns></returns>
	public bool CheckOffline(bool bShowMsg)
	{
		bool bWaitOffline; //是否正处于断线中

		if(PluginApp.network.IsConnected)
		{
			bWaitOffline = false;
		}
		else
		{
			bWaitOffline = true;
		}

		if(bWaitOffline)
		{
			if(bShowMsg)
			{
				BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422464)));
			}
		}

		return bWaitOffline;
	}

	void OnReconnectProcessOfflinePack()
	{
		if(_offline_pack.Count == 0)
			return;

		// Takes a snapshot and clears the list first, because AddOflinePack appends to it again.
		var arr = _offline_pack.ToArray();
		_offline_pack.Clear();

		// When the scene does not allow reconnecting offline, the pending requests are dropped
		// with a log entry.
		if(!PluginMM.scene.IsReconnectOffline)
		{
			Log.LogGameState(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422550));
			return;
		}

		Log.LogGameState(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422514));

		OfflinePack pack;
		for(int i = 0; i < arr.Length; i++)
		{
			pack = arr[i];

			AddOflinePack(pack);
		}
	}

	/// <summary>
	/// Returns fixed text for the None state, a missing account or a missing main socket. Otherwise
	/// it lists socket, scene and offline-queue details.
	/// </summary>
	public string DumpNetworkStatus()
	{
		string s;
		if (_login_state == LoginState.None)
		{
			s = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422598);
		}
		else if (BaseMM.login.model.account_info == null)
		{
			s = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422668);
		}
		else
		{
			var main_sock = PluginApp.network.GetMainSockInfo();
			if (main_sock == null)
			{
				s = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(422740);
			}
			else
			{
				StringBuilder sb = new StringBuilder();
				sb.AppendFormat("\n------DumpNetDelay");
				sb.AppendFormat("\nsocket_info.state={0}", main_sock.state);
				sb.AppendFormat("\nPluginApp.network.IsConnected={0}", PluginApp.network.IsConnected);
				sb.AppendFormat("\nScene.CurrentBehavior.NeedCheckChatAndMail={0}", PluginMM.scene.CurrentBehavior.CanPlayOffline());
				sb.AppendFormat("\n_offline_pack.Count={0}", _offline_pack.Count);
				sb.AppendFormat("\nHasSendLeave={0}", PluginMM.scene.HasSendLeave);
				sb.AppendFormat("\nNetworkStatusPanel.GetPanelState()={0}", NetworkStatusPanel.GetPanelState());

				s = sb.ToString();
			}
		}

		return s;
	}

	void CheckShowDisconnect()
	{
		bool bShow = false;
		bool bKickOther = false;
		//断线后在以下情况显示提示
		//1：不能离线游戏
		//2：有未发送的离线消息
		//3：已经发送了离开请求
		if(!PluginApp.network.IsConnected) //断线了
		{
			bShow = true;
			bKickOther = PluginApp.network.IsKickByOther;

			// Allowed offline play hides the panel, but pending offline requests or a sent leave
			// request show it again.
			if(PluginMM.scene.CurrentBehavior.CanPlayOffline())
				bShow = false;
			if(_offline_pack.Count > 0)
				bShow = true;
			if(PluginMM.scene.HasSendLeave)
				bShow = true;

			// Only the first detection is recorded. Example: focus at 100,000 ms and detection at
			// 105,000 gives 5,000 < 10,000, so -1 is stored and no ping starts.
			if (_time_last_unexpected_disconnect == 0)
			{
				//记录这次断开时间
				long now_t = TimeUtils.GetClientTimeMs();
				long last_dif = now_t - BaseApp.time_app_focus;
				if (last_dif >= 10000)
				{
					_time_last_unexpected_disconnect = now_t;
					PingUtils.StartPing(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(421532), _last_host, 5);
				}
				else
				{
					_time_last_unexpected_disconnect = -1;
				}
			}
		}

		// When connected, this hides the panel, since bShow stays false.
		NetworkStatusPanel.ShowDisconnect(bShow, bKickOther);
	}

	void HideDisconnect()
	{
		NetworkStatusPanel.ShowDisconnect(false, false);
	}
}
