/*
 * Keeps client-side state about scene objects and turns server messages into that state and into
 * C# events. OnAppInit must run first: it registers each message handler and captures the scene
 * model. Robot fight details and per-object wanfa data are stored in dictionaries keyed by aoi id,
 * which the query methods read. After a wanfa reply has updated the dictionary, the ids it touched
 * are passed to EventWafaAoiUpdate. Clear resets the per-scene collections.
 */
using System;
using System.Collections.Generic;
using entity;

internal partial class ObjectModel : Model
{
	public partial class ServerMonstPos
	{
		public int monstId;

		public int xPos;

		public int xPos2;

		public int yPos;
	}

	public ObjectControl control;

	// the events keep their delegates in the fields the other pieces of the class call (dzc .. dzh)
	Action<List<ObjData>> dzc;
	Action<List<int>> dzd, dzf;
	Action<List<ObjAppearData>> dze;
	Action dzg, dzh;

	public event Action<List<ObjData>> OnObjAppearEvent { add { dzc += value; } remove { dzc -= value; } }

	public event Action<List<int>> OnObjDisAppearEvent { add { dzd += value; } remove { dzd -= value; } }

	public event Action<List<ObjAppearData>> OnGetObjAppearDataEvent { add { dze += value; } remove { dze -= value; } }

	public event Action<List<int>> EventWafaAoiUpdate { add { dzf += value; } remove { dzf -= value; } }

	public event Action EventGetServerMonsterPos { add { dzg += value; } remove { dzg -= value; } }

	public event Action MainroleAppearChange { add { dzh += value; } remove { dzh -= value; } }

	private SceneModel _sceneModel;

	public bool? dyn_gather_result;

	/// <summary>
	/// Keyed by the robot's aoi id. Only RecvRobotInfo fills it, and RobotsInfo, RobotHasFightPet
	/// and IsMainRoleRobot read it.
	/// </summary>
	private Dictionary<int, PackArena.ChArenaDetail> m_robot_map = new Dictionary<int, PackArena.ChArenaDetail>();

	/// <summary>
	/// Keyed by aoi id. RecvWanfaAoiGet updates an existing entry in place instead of replacing it.
	/// </summary>
	private Dictionary<int, WanfaAoiObjData> m_wanfa_data = new Dictionary<int, WanfaAoiObjData>();

	private Dictionary<string, ObjAppearData> _dyn_appear_map = new Dictionary<string, ObjAppearData>();

	private Dictionary<int, ObjFightData> _obj_fight_data_map = new Dictionary<int, ObjFightData>();

	private Dictionary<int, ObjSkillData> _obj_skill_data_map = new Dictionary<int, ObjSkillData>();

	private static uint PROTO_VER;

	public List<ServerMonstPos> m_monst_pos = new List<ServerMonstPos>();

	public Dictionary<int, PackAoi.tunshi_obj> TunshiDict = new Dictionary<int, PackAoi.tunshi_obj>();

	/// <summary>
	/// Handlers registered with a type, such as RecvRobotInfo and RecvWanfaAoiGet, cast their
	/// object argument to that type. _sceneModel is assigned partway through the registrations.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_OBJ_APPEAR, RecvObjAppear);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_OBJ_APPEAR_UPDATE, RecvObjAppearUpdate, typeof(PackAoi.M2C_SCENE_OBJ_APPEAR_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_FIGHT_GIVE_UP_FIGHT_TARGET, RecvMonsterHuiFang);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_OBJ_DISAPPEAR, RecvObjDisAppear);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_GET_OBJ_APPEAR_DATA, RecvGetObjAppearData);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_START_MOVE_TO_DEST, RecvStartMove);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_STOP_MOVE, RecvStopMove);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_CHANGE_SPEED, RecvChangeSpeed);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_RELIVE_RELIVE, RecvRelive, typeof(PackRelive.M2C_RELIVE_RELIVE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE, RecvAppearUpdate, typeof(PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_BUFFER_UPDATE, RecvBuffUpdate, typeof(PackBuffer.M2C_BUFFER_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_BUFFER_DEL, RecvBufferDel, typeof(PackBuffer.M2C_BUFFER_DEL));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_FIND_MONSTER, OnGetServerMonster, typeof(PackScene.M2C_SCENE_FIND_MONSTER));
		_sceneModel = PluginMM.scene.model;
		OpcodeMap.AddCallback(OpCodes_S2C.P2C_OPTIMIZE_DEBUG_FLAGS, RecvDebugFlags);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_ROBOT_INFO_GET, RecvRobotInfo, typeof(PackSceneRobot.M2C_SCENE_ROBOT_INFO_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_WANFA_AOI_DATA_UPDATE, RecvWanfaAoiUpdate, typeof(PackAoi.M2C_SCENE_WANFA_AOI_DATA_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_WANFA_AOI_DATA_GET, RecvWanfaAoiGet, typeof(PackAoi.M2C_SCENE_WANFA_AOI_DATA_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_AOI_INSTANT_TEXIAO, RecvAoiEffect, typeof(PackAoi.M2C_SCENE_AOI_INSTANT_TEXIAO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_TUNSHI_OJBS, ON_M2C_SCENE_TUNSHI_OJBS, typeof(PackAoi.M2C_SCENE_TUNSHI_OJBS));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SCENE_STOP_MOVE_FORCE, ON_M2C_SCENE_STOP_MOVE_FORCE, typeof(PackScene.M2C_SCENE_STOP_MOVE_FORCE));
	}

	/// <summary>
	/// Returns the live dictionary, so any change a caller makes also changes this model's robot
	/// state.
	/// </summary>
	public Dictionary<int, PackArena.ChArenaDetail> RobotsInfo
	{
		get
		{
			return m_robot_map;
		}
	}

	/// <summary>
	/// Resets the robot, wanfa, monster-position and tunshi state. _dyn_appear_map and the fight
	/// and skill maps are left as they are.
	/// </summary>
	public void Clear()
	{
		m_robot_map.Clear();
		m_wanfa_data.Clear();
		ClearMonsterPosInfo();
		TunshiDict.Clear();
	}

	private void RecvRobotInfo(object obj)
	{
		PackSceneRobot.M2C_SCENE_ROBOT_INFO_GET m2C_SCENE_ROBOT_INFO_GET = (PackSceneRobot.M2C_SCENE_ROBOT_INFO_GET)obj;
		// A robot is stored only when its parent aoi id equals the local aoi id; any other robot
		// is logged and dropped. A later message for the same aoi_id replaces the earlier detail.
		bool flag = m2C_SCENE_ROBOT_INFO_GET.parent_aoi_id == PluginMM.scene.model.my_aoi_id;
		if (flag)
		{
			m_robot_map[m2C_SCENE_ROBOT_INFO_GET.aoi_id] = m2C_SCENE_ROBOT_INFO_GET.client_fight_attribs;
		}
		else
		{
			Log.LogError("", new object[0]);
		}
	}

	/// <summary>
	/// Returns false for an id that has no stored detail, and otherwise true only if that detail
	/// carries a non-null arena_fight_ch_pet.
	/// </summary>
	public bool RobotHasFightPet(int aoi_id)
	{
		bool result;
		if (!m_robot_map.ContainsKey(aoi_id))
		{
			result = false;
		}
		else
		{
			result = (m_robot_map[aoi_id].arena_fight_ch_pet != null);
		}
		return result;
	}

	/// <summary>
	/// An object of aoi_type 3 is looked up by its own aoi_id; any other type is looked up by its
	/// master_aoi_id, which must be positive. Example: type 2 with master 57 in the map gives true,
	/// while master 0 gives false without a lookup.
	/// </summary>
	public bool IsMainRoleRobot(ObjData data)
	{
		bool result;
		bool flag = data.aoi_type != 3;
		if (flag)
		{
			bool flag2 = data.master_aoi_id <= 0 || !m_robot_map.ContainsKey(data.master_aoi_id);
			if (flag2)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		else
		{
			bool flag3 = !m_robot_map.ContainsKey(data.aoi_id);
			if (flag3)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns null until wanfa data for this id has arrived.
	/// </summary>
	public WanfaAoiObjData GetWanfaData(int aoi_id)
	{
		WanfaAoiObjData result;
		if (!m_wanfa_data.ContainsKey(aoi_id))
		{
			result = null;
		}
		else
		{
			result = m_wanfa_data[aoi_id];
		}
		return result;
	}

	/// <summary>
	/// The ids list is put on the request as is, and the reply is handled by RecvWanfaAoiGet.
	/// </summary>
	public void RequestWanfaData(List<int> ids)
	{
		PackAoi.C2M_SCENE_WANFA_AOI_DATA_GET obj = new PackAoi.C2M_SCENE_WANFA_AOI_DATA_GET();
		obj.aoi_ids = ids;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SCENE_WANFA_AOI_DATA_GET, obj);
	}

	private void RecvWanfaAoiGet(object obj)
	{
		PackAoi.M2C_SCENE_WANFA_AOI_DATA_GET m2C_SCENE_WANFA_AOI_DATA_GET = (PackAoi.M2C_SCENE_WANFA_AOI_DATA_GET)obj;
		// A reply with null aoi_objs changes nothing and raises no event.
		bool flag = m2C_SCENE_WANFA_AOI_DATA_GET.aoi_objs == null;
		if (!flag)
		{
			List<int> list = new List<int>();
			foreach (PackAoi.WanfaAoiObjData wanfaAoiObjData in m2C_SCENE_WANFA_AOI_DATA_GET.aoi_objs)
			{
				// Reusing the existing instance means references held elsewhere see the new
				// values.
				bool flag2 = !m_wanfa_data.ContainsKey(wanfaAoiObjData.aoi_id);
				WanfaAoiObjData wanfaAoiObjData2;
				if (flag2)
				{
					wanfaAoiObjData2 = new WanfaAoiObjData();
				}
				else
				{
					wanfaAoiObjData2 = m_wanfa_data[wanfaAoiObjData.aoi_id];
				}
				ConvertUtils.CopyProbufFields<PackAoi.WanfaAoiObjData, WanfaAoiObjData>(wanfaAoiObjData, wanfaAoiObjData2);
				m_wanfa_data[wanfaAoiObjData.aoi_id] = wanfaAoiObjData2;
				// Ids are collected in arrival order, so an id repeated in the message appears
				// twice.
				list.Add(wanfaAoiObjData.aoi_id);
			}
			// The event is raised once per message with every updated id, after the dictionary is
			// updated, so handlers can already read the new values through GetWanfaData.
			bool flag3 = this.dzf != null;
			if (flag3)
			{
				this.dzf(list);
			}
		}
	}
}
