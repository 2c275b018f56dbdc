/*
 * Keeps the scene's live objects in _obj_map, keyed by aoi id, and handles lookup, local id
 * allocation, creation and removal. Lookups turn id 0, a missing id or a message from another
 * scene instance into null. Objects created on the client get negative ids from a counter that
 * counts down. AddObject builds the GameObject and registers it before Init runs, then attaches
 * wanfa data. It then hands the object to the main-role plugin if it is the main role, its pet or
 * its robot, and spawns any goddess or spirit companion the scene allows.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

partial class ObjectControl : Control
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnMainRoleAppearDataChange()
    {
        // Reloads wanfa data for every object except the main role itself.
        ObjBehaviour[] values = _obj_map.Values;
        for (int index = 0; index < values.Length; index++)
        {
            ObjBehaviour item = values[index];
            if (!item.IsMainRole)
            {
                item.OnLoadWanfaData();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour GetObject(int aoi_id, bool need_exist)
    {
        // Id 0 returns null without a lookup or a log, so callers can pass an unset id safely.
        ObjBehaviour result;
        ObjBehaviour behaviour;
        if (aoi_id == 0)
        {
            result = null;
        }
        else if (!_obj_map.TryGetValue(aoi_id, out behaviour))
        {
            // need_exist only controls logging; a missing object gives null either way.
            if (need_exist)
            {
                Log.LogError("GetObject with id 0", new object[] { aoi_id });
            }
            result = null;
        }
        else
        {
            result = behaviour;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour GetObject(Hashtable ht, bool need_exist)
    {
        ObjBehaviour result;
        // A message stamped with another scene instance is ignored quietly, even when need_exist
        // is true. Convert.ToInt32 turns a missing key (null) into 0, which then fails this test
        // or the id-0 test below.
        if (!Convert.ToInt32(ht["scene_ins_id"])
                                               .Equals(PluginMM.scene.model.scene_ins_id))
        {
            result = null;
        }
        else
        {
            int aoi_id = Convert.ToInt32(ht["aoi_id"]);
            result = GetObject(aoi_id, need_exist);
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour GetObject(Hashtable ht)
    {
        ObjBehaviour result;
        result = GetObject(ht, true);
        return result;
    }

    public ObjBehaviour GetObject(int aoi_id)
    {
        return GetObject(aoi_id, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjData GetObjData(int aoi_id)
    {
        ObjData result;
        ObjBehaviour behaviour;
        // Unlike GetObject, this neither checks for id 0 nor logs a missing object.
        if (!_obj_map.TryGetValue(aoi_id, out behaviour))
        {
            result = null;
        }
        else
        {
            result = behaviour.Data;
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasObj(int aoi_id)
    {
        bool result;
        result = _obj_map.ContainsKey(aoi_id);
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartTraceObjData(int aoi_id)
    {
        // Registering an id twice is harmless; the first entry is kept.
        if (!_trace_datas.ContainsKey(aoi_id))
        {
            _trace_datas.Add(aoi_id, null);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjData GetTracedObjData(int aoi_id)
    {
        ObjData result;
        ObjData objData = GetObjData(aoi_id);
        // A live object's data always wins over the traced entry.
        if (objData == null)
        {
            // An id registered by StartTraceObjData returns whatever that entry holds, which is
            // null until it is filled. An unregistered id also returns null but logs an error.
            if (!_trace_datas.TryGetValue(aoi_id, out objData))
            {
                Log.LogError("GetTracedObjData while not trace", new object[]
                {
                    aoi_id
                });
            }
        }

        result = objData;
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int AllocLocalAoiId()
    {
        int result;
        // Post-decrement: with _next_aoi_id at -1 the counter becomes -2 and -1 is returned, so
        // ids handed out keep falling.
        _next_aoi_id--;
        result = _next_aoi_id + 1;
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetLastLocalAoiId()
    {
        int result;
        // Gives the id most recently handed out by AllocLocalAoiId, without using up a new one.
        result = _next_aoi_id + 1;
        return result;
    }

    // 按字段表加一个本地 NPC: base_id, start_point ("x_y_方向"); 外观取该 NPC 的配置
    public ObjBehaviour AddObject(System.Collections.Generic.Dictionary<string, object> map)
    {
        ObjData data = new ObjData();
        data.aoi_type = (byte)AoiObjectType.AOI_OBJECT_TYPE_ID_NPC;
        // The cast needs a boxed int; a long or a string here throws InvalidCastException.
        data.base_id = (int)map["base_id"];
        string[] pt = ((string)map["start_point"]).Split('_');
        // Only the first two parts are read, as x and z, and y is set to 0; "12.5_30_90" places
        // the NPC at (12.5, 0, 30).
        data.pos = new Vector3(float.Parse(pt[0]), 0, float.Parse(pt[1]));
        data.appear = ObjUtils.CreateNpcAppearData(data.base_id, false);
        // Always a client-driven object, so it gets a local negative id.
        return AddObject(data, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour AddObject(ObjData data, bool is_client_ai)
    {
        // Server objects keep their given id; only client AI objects with no id get a local one.
        if (data.aoi_id == 0 && is_client_ai)
        {
            data.aoi_id = AllocLocalAoiId();
        }

        if (_obj_map.ContainsKey(data.aoi_id))
        {
            // Duplicates are expected while reconnecting offline, so they are rejected without
            // logging.
            if (!PluginMM.scene.IsReconnectOffline)
            {
                Log.LogError("AddObject aoi_id {0} already exists", new object[] { data.aoi_id });
            }
            return null;
        }

        // Type 7 objects are always driven by the client. They are dropped when both sides have a
        // non-zero zhenyin that differs from the main role's. If the main role is not loaded yet,
        // this check is skipped.
        if (7 == data.aoi_type)
        {
            is_client_ai = true;
            ObjBehaviour mainRoleObj = PluginMM.mainRole.GetMainRole();
            if (mainRoleObj != null && data.zhenyin != 0 && data.zhenyin != mainRoleObj.Data.zhenyin)
            {
                return null;
            }
        }
        else if (2 == data.aoi_type)
        {
            // Pets are bound before their behaviour exists.
            BindLastPet(data);
        }

        GameObject objRoot = new GameObject(string.Format("obj_{0}", data.aoi_id), new Type[] { typeof(ObjBehaviour) });
        objRoot.transform.parent = _root.transform;
        ObjBehaviour lastBehaviour = objRoot.GetComponent<ObjBehaviour>();
        // The map entry is added before Init, so code reached from Init can already find the
        // object by id.
        _obj_map.Add(data.aoi_id, lastBehaviour);
        lastBehaviour.Init(data, is_client_ai);
        WanfaAoiObjData wanfa = model.GetWanfaData(lastBehaviour.Data.aoi_id);

        // Wanfa data is attached after Init and before the visibility checks, so those checks see
        // it.
        lastBehaviour.Data.wanfa_data = wanfa;

        lastBehaviour.CheckAppearVisible();
        lastBehaviour.CheckHeadInfoVisible();
        // Only one route runs: the main role itself, or else the main role's pet (type 2) or robot
        // (type 3).
        if (data.aoi_id == _main_aoi_id)
        {
            PluginMM.mainRole.OnAddMainRole(lastBehaviour);
        }
        else if (data.master_aoi_id == _main_aoi_id)
        {
            if (data.aoi_type == 2)
            {
                PluginMM.mainRole.OnAddMainRolePet(lastBehaviour);
            }
            else if (data.aoi_type == 3)
            {
                PluginMM.mainRole.AddRobot(lastBehaviour);
            }
        }

        // A fighter that arrives already dead goes straight to the death handling, with 0 and null
        // as its arguments.
        if (lastBehaviour.IsDead && ObjUtils.IsFighter(lastBehaviour.Data.aoi_type))
        {
            SetObjDie(lastBehaviour, 0L, null);
        }

        if (_scenebase.is_local_ai == 1 && ObjUtils.IsMobaTower(lastBehaviour.Data))
        {
            // In local AI scenes each MOBA tower also blocks its map cell, under a name built from
            // its aoi id.
            PluginMM.scene.AddTempBlock(string.Format("_maproledianyun{0}", lastBehaviour.Data.aoi_id), lastBehaviour.Data.pos.x, lastBehaviour.Data.pos.z, 1f, 0);
        }

        // Both companions are added after the object is fully registered, because they are given
        // the object as owner.
        AddFollowNvshen(lastBehaviour);
        AddFollowSpirit(lastBehaviour);

        return lastBehaviour;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddFollowNvshen(ObjBehaviour obj)
    {
        if (!ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type))
        {
            return;
        }

        int sort_id = PluginMM.scene.model.scene_base.scene_sort_id;
        // Scene sort 1 spawns the nvshen named in the appearance near the owner, with its level
        // and horse.
        if (sort_id == 1)
        {
            if (obj.Data.appear == null || obj.FollowNvShen != null)
            {
                return;
            }
            RoleAppearData roleAppearData = obj.Data.appear as RoleAppearData;
            if (roleAppearData != null && roleAppearData.nvshen_id != 0)
            {
                Vector2 randomPos = PluginMM.scene.GetRandomPos(obj.Data.pos.x, obj.Data.pos.z, 3f, 2f);
                model.AddLocalNvshen(roleAppearData.nvshen_id, roleAppearData.nvshen_level, VectorUtils.VECTOR3(randomPos), obj, roleAppearData.nvshen_horse_id);
            }
            return;
        }

        // Sort ids 56 and 57 take a second path; every other sort spawns no goddess.
        if (sort_id != 56 && sort_id != 57)
        {
            return;
        }

        if (!(obj.Data.appear == null))
        {
            if (obj.FollowNvShen == null)
            {
                RoleAppearData rp = obj.Data.appear as RoleAppearData;
                if (rp != null && rp.nvshen_id != 0)
                {
                    // Here nvshen_id is matched against equip_pos in GoddessYifuList. If nothing
                    // matches, no goddess is spawned.
                    GoddessYifu goddessYifu = DB.GoddessYifuList.Find((GoddessYifu x) => x.equip_pos == rp.nvshen_id);
                    if (goddessYifu != null)
                    {
                        Vector2 randomPos = PluginMM.scene.GetRandomPos(obj.Data.pos.x, obj.Data.pos.z, 3f, 2f);
                        // res_id is stored as a string; int.Parse throws if it is not numeric.
                        model.AddLocalPartyNvshen(VectorUtils.VECTOR3(randomPos), obj, goddessYifu.goddess_id, int.Parse(goddessYifu.res_id), 0);
                    }
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddFollowSpirit(ObjBehaviour obj)
    {
        // Spirits spawn only for players or robots in scene sort 1, and only when none is
        // following yet and the appearance has a spirit id.
        if (ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type)
            && PluginMM.scene.model.scene_base.scene_sort_id == 1)
        {
            if (!(obj.Data.appear == null))
            {
                if (!(obj.FollowSpirit != null))
                {
                    RoleAppearData roleAppearData = obj.Data.appear as RoleAppearData;
                    if (!(roleAppearData == null) && !(roleAppearData.spirit_id == 0))
                    {
                        Vector2 randomPos = PluginMM.scene.GetRandomPos(obj.Data.pos.x, obj.Data.pos.z, 3f, 2f);
                        model.AddLocalSpirit(roleAppearData.spirit_id, VectorUtils.VECTOR3(randomPos), obj);
                    }
                }
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveObject(ObjBehaviour obj)
    {
        // A null object is ignored.
        if (!(obj == null))
        {
            RemoveObject(obj.Data.aoi_id, false);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveObject(int aoi_id)
    {
        // Both single-argument overloads call the two-argument form with false.
        RemoveObject(aoi_id, false);
    }
}
