/*
 * Exchanges PK-server messages with the network layer. Each Send method emits one outgoing opcode,
 * and the callbacks registered in OnAppInit read the replies and pass them to the control field,
 * which must be assigned before any reply arrives. A successful join reply stores the game and
 * room ids, and the logout and leave messages later reuse them.
 */
using PackPKServer;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class GlobalPkModel : Model
{
	public GlobalPkControl control;

	public int join_game_id;

	public int join_room_id;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		// Two replies arrive as JSON hashtables and two as protobuf messages, which the callbacks
		// cast to the types given here.
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_PKSERVER_REGISTER, new OpcodeMap.NetPackJsonCallback(RecvGetPkInfo));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PKSERVER_JOIN_IN, new OpcodeMap.NetPackJsonCallback(RecvJoinGame));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_LEAVE_PK_SERVER, new OpcodeMap.NetPackProbufCallback(RecvLeavePkServer), typeof(M2C_SCENE_LEAVE_PK_SERVER));
		OpcodeMap.AddCallback(OpCodes_S2C.PKM2C_NOTICE_LEAVE_PK_SERVER, new OpcodeMap.NetPackProbufCallback(RecvForceQuit), typeof(PKM2C_NOTICE_LEAVE_PK_SERVER));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetPkInfo()
	{
		PluginApp.network.SendPacket(OpCodes_C2S.C2B_PKSERVER_REGISTER);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetPkInfo(bool ok, Hashtable ht)
	{
		if (ok)
		{
			// Failed replies are dropped silently, so control.OnGetPkInfo is only called with a
			// parsed address.
			PkServerInfo info = new PkServerInfo();
			info.host = HashtableUtils.GetString(ht, "host_key");
			info.ip = HashtableUtils.GetString(ht, "ip_key");
			info.port = HashtableUtils.GetInt(ht, "port_key");
			control.OnGetPkInfo(info);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendDisconnnectPkServer()
	{
		PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_DISCONNECT_PK_SERVER);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendJoinGame(uint game_id, uint room_id)
	{
		PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_CREATE_PK_GAME, "game_id", game_id, "room_id", room_id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvJoinGame(bool ok, Hashtable ht)
	{
		if (ok)
		{
			join_game_id = HashtableUtils.GetInt(ht, "game_id");
			join_room_id = HashtableUtils.GetInt(ht, "room_id");
			// The ids are also copied into the dynamic_pk model, keeping both models on the same
			// game and room before the control is notified.
			PluginMM.dynamic_pk.model.join_game_id = join_game_id;
			PluginMM.dynamic_pk.model.join_room_id = join_room_id;
			control.OnJoinGame();
		}
		else
		{
			Debug.Log("join pk game failed");
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendLoginGame()
	{
		ulong gcid = PluginMM.plugin_loader.model.login_ch.gcid;
		Hashtable hashtable = new Hashtable();
		hashtable.Add("gcid", gcid);
		// Channel is always sent as 0, and the character is identified by the gcid taken from the
		// plugin loader's login character.
		hashtable.Add("channel", 0);
		PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_CHARACTER_LOGIN, hashtable);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendLogoutGame()
	{
		C2PKB_SCENE_LOGOUT cMsg = new C2PKB_SCENE_LOGOUT();
		// Both ids stay 0 until a join reply succeeds, so logging out before joining sends game
		// and room 0.
		cMsg.game_type_id = join_game_id;
		cMsg.child_game_type_id = join_room_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_SCENE_LOGOUT, cMsg);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendLeaveGame()
	{
		C2M_SCENE_LEAVE_PK_SERVER cMsg = new C2M_SCENE_LEAVE_PK_SERVER();
		cMsg.game_type_id = join_game_id;
		cMsg.child_game_type_id = join_room_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_LEAVE_PK_SERVER, cMsg);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvLeavePkServer(object obj)
	{
		M2C_SCENE_LEAVE_PK_SERVER m2C_SCENE_LEAVE_PK_SERVER = (M2C_SCENE_LEAVE_PK_SERVER)obj;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvForceQuit(object obj)
	{
		PKM2C_NOTICE_LEAVE_PK_SERVER pKM2C_NOTICE_LEAVE_PK_SERVER = (PKM2C_NOTICE_LEAVE_PK_SERVER)obj;
		// A leave notice from the server tears down both the control and the dynamic_pk plugin
		// without reading the message payload.
		control.LeaveGame();
		PluginMM.dynamic_pk.LeaveGame();
	}
}
