/*
 * Holds the player's current scene state and drives scene transfers with the server. OnAppInit
 * registers the server reply handlers, the Send methods build hashtable or protobuf requests and
 * raise SendEnterSceneEvent, and the Recv handlers write shared fields such as is_enter_error,
 * scene_id, my_x, my_y and scene_base before raising events. EnterLocalScene fills the same fields
 * without any server reply. The find-target lookup is read by polling find_target_result, which is
 * 0 while waiting, 1 when found and 2 when not found.
 */
using System;
using System.Collections;
using UnityEngine;

using entity;

class SceneModel : Model
{
	public SceneControl control;
	public bool is_ready;
	public bool is_local_ai;
	public Single time_enter;
	public Int32 entry_index;

	public Boolean has_get_logined_data;
	public event Action OnGetLoginedDataEvent;
	public event Action RecvEnterSceneEvent;
	public event Action<Int32> SendEnterSceneEvent;
	public event Action<Int32> RecvEnterSceneEvent2;
	public Boolean is_enter_error;
	public Boolean is_local_scene;
	public Int32 scene_id;
	public Int32 scene_ins_id;
	public Int64 server_time;
	public Int32 line_id;
	public int my_aoi_id;
	public Single my_x;
	public Single my_y;
	public SceneBase prev_scene_base;
	public SceneBase scene_base;

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_MOVE_SCENE, RecvMoveSceneResult);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_ENTRY, RecvEnterScene);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CHARACTERS_GET_LOGINED_DATA, RecvGetLoginedData);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_FIND_AOI_OBJ, RecvFindTarget, typeof(PackScene.M2C_SCENE_FIND_AOI_OBJ));
	}

	public override void OnRestart()
	{
		this.has_get_logined_data = false;
	}

	//请求传送(进入新的场景）
	public void SendMoveScene(Int32 dst_scene_id)
	{
		//新场景的相关base数据
		var dst_scene_base = DB.SceneBaseMap[dst_scene_id];

		//---传送条件---
		Boolean can_enter = !PluginAppLoader.pv_IsOutOfPreview(dst_scene_base);

		//传送前处理
		if (can_enter)
		{
			//主角位置
			Vector3 main_role_pos = PluginMM.mainRole.GetMainRolePos();

			//是否从当前场景出去
			Boolean is_out_transcene = scene_base == null || scene_base.id != dst_scene_id;

			//同一场景时使用记录的位置
			if (!is_out_transcene)
			{
				// The recorded position is stored as (my_x, my_y) but placed in x and z, so
				// re-entering scene 5 while scene_base.id is 5 sends the last position from the
				// server instead of the live one.
				main_role_pos.Set(my_x, 0, my_y);
			}

			//添加 msg 数据
			Hashtable msg = new Hashtable();

			// The key fDhej12LZP is always sent as 0 by this overload.
			msg.Add((Int32)PackScene.Lack.fDhej12LZP, 0);

			//目标场景id
			msg.Add((Int32)PackScene.Lack.oE93NuCVLd, dst_scene_id);

			// Only x and z are sent; the height of the position is dropped.
			msg.Add((Int32)PackScene.Lack.Ctexk1G9B9, main_role_pos.x);
			msg.Add((Int32)PackScene.Lack.Lmb0anGoEm, main_role_pos.z);

			//请求传送
			PluginApp.network.SendPacket(OpCodes_C2S.C2M_SCENE_MOVE_SCENE, msg);

			//回调View函数
			if (SendEnterSceneEvent != null)
			{ SendEnterSceneEvent(dst_scene_id); }

			// Cleared only after the request went out; a later false reply in RecvMoveSceneResult
			// or RecvEnterScene sets it again.
			is_enter_error = false;
		}
		else
		{
			// Destination is outside the preview, so resources are loaded first and the whole
			// method runs again from the callback, re-checking the preview condition.
			Log.LogError("destroy units: ");

			//预加载新场景资源,完成后重新请求
			Task.Run(PluginAppLoader.pv_UpdateRes(dst_scene_base, delegate()
			{
				SendMoveScene(dst_scene_id);
			}));

			// Set right after scheduling the load; the retried call clears it again if the scene
			// can then be entered.
			is_enter_error = true;
		}
	}

	//请求传送(进入新的场景）
	public void SendMoveScene(Int32 transfer_sceneaoi_id, Int32 dst_index, Int32 dst_scene_id)
	{
		//新场景的相关base数据
		var dst_scene_base = DB.SceneBaseMap[dst_scene_id];

		//---传送条件---
		Boolean can_enter = !PluginAppLoader.pv_IsOutOfPreview(dst_scene_base);

		//传送前处理
		if (can_enter)
		{
			//添加 msg 数据
			Hashtable msg = new Hashtable();

			//进入哪个传送门id
			msg.Add((Int32)PackScene.Lack.Qgi9z2bxik, transfer_sceneaoi_id);

			//传送点id
			msg.Add((Int32)PackScene.Lack.oE93NuCVLd, dst_index + 1);

			//进入哪个场景id
			msg.Add((Int32)PackScene.Lack.fDhej12LZP, dst_scene_id);

			//请求传送
			PluginApp.network.SendPacket(OpCodes_C2S.C2M_SCENE_MOVE_SCENE_BY_TRANSFER, msg);

			//回调View函数
			if (SendEnterSceneEvent != null)
			{ SendEnterSceneEvent(dst_scene_id); }

			// Cleared after sending; the transfer point went out as dst_index + 1, so index 0 is
			// sent as 1.
			is_enter_error = false;
		}
		else
		{
			Log.LogError("destroy units: ");

			//预加载新场景资源,完成后重新请求
			Task.Run(PluginAppLoader.pv_UpdateRes(dst_scene_base, delegate()
			{
				// Retries with the same three arguments once resources are updated.
				SendMoveScene(transfer_sceneaoi_id, dst_index, dst_scene_id);
			}));

			is_enter_error = true;
		}
	}

	//请求传送(进入上次离开的场景)
	public void SendMoveToLast()
	{
		//添加 msg 数据
		Hashtable msg = new Hashtable();

		//主角位置
		Vector3 main_role_pos = new Vector3(my_x, 0, my_y);
		// Unlike the first overload, the position always comes from the recorded my_x and my_y,
		// never from the live main role.
		msg.Add((Int32)PackScene.Lack.Ctexk1G9B9, main_role_pos.x);
		msg.Add((Int32)PackScene.Lack.Lmb0anGoEm, main_role_pos.z);

		//请求传送
		PluginApp.network.SendPacket(OpCodes_C2S.C2M_SCENE_MOVE_SCENE_TO_LAST, msg);

		//回调View函数
		if (SendEnterSceneEvent != null)
		{ SendEnterSceneEvent(0); }

		// SendEnterSceneEvent received 0 because the client does not name the destination here.
		is_enter_error = false;
	}

	//接收传送结果
	private void RecvMoveSceneResult(Boolean ok, Hashtable ht)
	{
		// A successful reply changes nothing; the scene fields are filled only when RecvEnterScene
		// arrives.
		if (ok)
		{ return; }

		//若服务器返回是false, 则置为传送失败
		is_enter_error = true;
	}

	//接收进入场景
	private void RecvEnterScene(Boolean ok, Hashtable ht)
	{
		if (!ok)
		{
			// On failure the previous scene fields are left untouched.
			this.is_enter_error = true;
			return;
		}

		this.is_enter_error = false;

		//非本地场景
		this.is_local_scene = false;

		//scene
		this.scene_id = HashtableUtils.GetInt(ht, (Int32)PackScene.Lack.oE93NuCVLd);

		//ins_id
		this.scene_ins_id = HashtableUtils.GetInt(ht, (Int32)PackScene.Lack.EKbPF80Y93);

		//time
		this.server_time = HashtableUtils.GetLong(ht, (Int32)PackScene.Lack.zlShDnNt9N);

		//line
		this.line_id = HashtableUtils.GetInt(ht, (Int32)PackScene.Lack.fDhej12LZP);

		//my info
		this.my_aoi_id = HashtableUtils.GetInt(ht, (Int32)PackScene.Lack.eQeD7UiPFv);
		// my_y is read from the same key that the send methods fill with the z coordinate.
		this.my_x = HashtableUtils.GetFloat(ht, (Int32)PackScene.Lack.Ctexk1G9B9);
		this.my_y = HashtableUtils.GetFloat(ht, (Int32)PackScene.Lack.Lmb0anGoEm);

		// Keeps the outgoing base before replacing it; on the first entry this stores null.
		this.prev_scene_base = scene_base;
		this.scene_base = DB.SceneBaseMap[scene_id];

		//回调View函数
		if (RecvEnterSceneEvent != null)
		{ RecvEnterSceneEvent(); }

		//进入某场景回调
		if (RecvEnterSceneEvent2 != null)
		{ RecvEnterSceneEvent2(scene_id); }
	}

	//进入本地场景
	public void EnterLocalScene(Int32 dst_scene_id)
	{
		//没有错误
		this.is_enter_error = false;

		//本地标识
		is_local_scene = true;

		//My Info
		scene_id = dst_scene_id;

		//服务端指定
		scene_ins_id = 0;
		// Values the server would assign are zeroed because no server reply exists here.
		server_time = 0;
		line_id = 0;

		//客户端指定
		my_aoi_id = 1;
		// A fixed aoi id of 1 and the origin as position are used for the player.
		my_x = 0;
		my_y = 0;

		prev_scene_base = scene_base;
		scene_base = DB.SceneBaseMap[scene_id];
		// Only scenes marked with is_local_ai equal to 1 may be entered this way.
		Assert.AssertTrue(scene_base.is_local_ai == 1, null);

		//回调View函数
		if (RecvEnterSceneEvent != null)
		{ RecvEnterSceneEvent(); }
	}

	//发送进入完成信息
	public void SendEnterComplete()
	{
		// Sends the scene_ins_id stored by the last entry, so it is meaningful only after
		// RecvEnterScene or EnterLocalScene.
		PluginApp.network.SendPacket((OpCodes_C2S)4034,
			PackScene.Lack.EKbPF80Y93, scene_ins_id
		);
	}

	public void SendGetLoginedData()
	{
		PluginApp.network.SendPacket(OpCodes_C2S.C2M_CHARACTERS_GET_LOGINED_DATA);
	}

	void RecvGetLoginedData(Boolean ok, Hashtable data)
	{
		// Set whether or not the server reported success.
		has_get_logined_data = true;

		//通知游戏逻辑
		if (OnGetLoginedDataEvent != null)
		{ OnGetLoginedDataEvent(); }
	}

	public Int32 find_target_result;
	public Vector2 find_target_pos;

	public void SendFindTarget(Int32 aoi_type, Int32[] monster_base_ids)
	{
		// Reset so that a poller sees 0 until RecvFindTarget stores 1 or 2.
		find_target_result = 0;

		PackScene.C2M_SCENE_FIND_AOI_OBJ req = new PackScene.C2M_SCENE_FIND_AOI_OBJ();
		req.target_aoi_type = aoi_type;
		req.monster_base_ids = new System.Collections.Generic.List<Int32>(monster_base_ids);
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_FIND_AOI_OBJ, req);
	}

	private void RecvFindTarget(System.Object obj)
	{
		var rs = (PackScene.M2C_SCENE_FIND_AOI_OBJ)obj;
		var aoi_id = rs.target_aoi_id;
		// A target aoi id of 0 means nothing was found, and find_target_pos keeps its old value.
		if (aoi_id == 0)
		{
			find_target_result = 2;
			return;
		}
		find_target_pos.Set(rs.target_x, rs.target_y);
		find_target_result = 1;
	}
}
