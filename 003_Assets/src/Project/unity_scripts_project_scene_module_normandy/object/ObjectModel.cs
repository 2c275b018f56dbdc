/*
 * Handles the client's side of scene object sync: it decodes server messages about objects
 * appearing, changing and disappearing, and can build local monsters that have no server id. The
 * binary handlers read a scene instance id first, drop packets for any other instance, then decode
 * a count-prefixed list and pass it to a callback only if one is set. The table-based handlers
 * copy fields into maps held by this model (gameplay data, dynamic appearances) or apply changes
 * straight onto live objects. Local monsters are built as ObjData, given their appearance, then
 * registered through PluginMM.obj.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using PackAoi;
using UnityEngine;

internal partial class ObjectModel : Model
{
    #region Recv Aoi Data

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvWanfaAoiUpdate(object obj)
    {
        var pack = (M2C_SCENE_WANFA_AOI_DATA_UPDATE)obj;

        // Collects only the ids that were actually updated, so the callback never sees ids that
        // have no stored entry.
        List<int> update_aoi_id_list = new List<int>();

        if (pack.aoi_objs != null)
        {
            foreach (var aoi_obj in pack.aoi_objs)
            {
                entity.WanfaAoiObjData data;
                var contains = m_wanfa_data.ContainsKey(aoi_obj.aoi_id);
                // Updates never create entries: ids not already in m_wanfa_data are skipped and
                // left out of the list.
                if (contains)
                {
                    data = m_wanfa_data[aoi_obj.aoi_id];
                }
                else
                {
                    continue;
                }
                ConvertUtils.CopyProbufFields(aoi_obj, data);
                // Writes the copied result back under the same key so the map holds the updated
                // data.
                m_wanfa_data[aoi_obj.aoi_id] = data;

                update_aoi_id_list.Add(aoi_obj.aoi_id);
            }
        }

        if (dzf != null)
            dzf(update_aoi_id_list);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvObjAppear(BinByteBufReader reader)
    {
        var msg_scene_ins_id = reader.ReadInt32();

        // A mismatch while our scene instance id is still 0 is dropped silently; any other
        // mismatch is logged and dropped.
        if (msg_scene_ins_id != _sceneModel.scene_ins_id)
        {
            if (_sceneModel.scene_ins_id == 0)
                return;

            Log.LogError("ObjectModel::RecvObjAppear 场景实例ID不匹配: sceneinsid:{0}, data:{1}", _sceneModel.scene_ins_id, msg_scene_ins_id);
            return;
        }

        var list = new List<ObjData>();

        ushort count = reader.ReadUInt16();

        // A count of 0 is logged but not rejected; the loop simply runs zero times and the
        // callback still gets an empty list.
        if (count < 1)
        {
            Log.LogError("ObjectModel::RecvObjAppear count:{0}", count);
        }

        for (ushort i = 0; i < count; ++i)
        {
            var data = new ObjData();
            data.ReadBinary(reader);

            list.Add(data);

            BindLocalFightData(data);
        }

        // Every byte should be used up by the ObjData reads; leftover data means the decoded
        // layout and the sent layout differ.
        PBAssert.AssertTrue(reader.GetDataLeft() == 0);
        Log.AddNetLog("ObjectModel::RecvObjAppear sceneinsid:{0}, data:{1}", _sceneModel.scene_ins_id, string.Join(",", Array.ConvertAll<ObjData, string>(list.ToArray(), (ObjData d) => d.ToString())));

        if (dzc != null)
            dzc(list);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvObjAppearUpdate(object obj)
    {
        var pack = obj as M2C_SCENE_OBJ_APPEAR_UPDATE;

        var obj_bvr = PluginMM.obj.GetObject(pack.aoi_id, true);

        // Updates for objects that are not currently loaded are ignored.
        if (obj_bvr == null)
        {
            return;
        }

        if (pack.zhenying.HasValue)
        {
            obj_bvr.SetCamp(pack.zhenying.Value);
        }

        if (pack.speed.HasValue)
        {
            obj_bvr.SetSpeed(pack.speed.Value);

            if (obj_bvr.FightPet != null)
                obj_bvr.FightPet.SetSpeed(pack.speed.Value);
        }

        // Without a primary hp value the health fields are left alone; only camp and speed may
        // have changed.
        if (!pack.hp.HasValue)
        {
            return;
        }

        // Missing secondary and tertiary hp count as 0, so with hp=0 and both absent the object is
        // treated as dead, while hp=0 and hp2=5 keeps it alive.
        long hp2;
        long hp3;

        if (pack.hp2.HasValue)
        {
            hp2 = pack.hp2.Value;
        }
        else { hp2 = 0L; }

        if (pack.hp3.HasValue)
        {
            hp3 = pack.hp3.Value;
        }
        else { hp3 = 0L; }

        obj_bvr.SetObjectHp(pack.hp.Value, hp2, hp3);

        // Death needs all three values at or below zero, and is stamped with the current game
        // time.
        if (pack.hp.Value <= 0 && hp2 <= 0 && hp3 <= 0)
        {
            control.SetObjDie(obj_bvr, TimeUtils.GetGameTimeMs(), null);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvObjDisAppear(BinByteBufReader reader)
    {
        var msg_scene_ins_id = reader.ReadInt32();

        if (msg_scene_ins_id != _sceneModel.scene_ins_id)
        {
            if (_sceneModel.scene_ins_id == 0)
                return;

            // The message reads RecvObjAppear here as well, so check both handlers when tracing
            // this log.
            Log.LogError("ObjectModel::RecvObjAppear 场景实例ID不匹配: sceneinsid:{0}, data:{1}", _sceneModel.scene_ins_id, msg_scene_ins_id);
            return;
        }

        var list = new List<int>();

        ushort count = reader.ReadUInt16();

        for (ushort i = 0; i < count; ++i)
        {
            var aoi_id = reader.ReadInt32();

            list.Add(aoi_id);
        }

        if (dzd != null)
            dzd(list);
    }

    #endregion

    #region GetObjAppear

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetObjAppearData(List<int> list)
    {
        // The id list goes out as one comma-joined string, e.g. [3, 7, 12] becomes "3,7,12"; an
        // empty list sends an empty string.
        string list_string = string.Join(",", System.Array.ConvertAll<int, string>(list.ToArray(), Convert.ToString));

        Hashtable ht = new Hashtable();
        ht.Add("sceneinsid", _sceneModel.scene_ins_id);
        ht.Add("data", list_string);

        PluginApp.network.SendPacket(OpCodes_C2S.C2M_SCENE_GET_OBJ_APPEAR_DATA, ht);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvGetObjAppearData(BinByteBufReader reader)
    {
        var msg_scene_ins_id = reader.ReadInt32();

        // Unlike the appear and disappear handlers, a scene mismatch here is dropped without any
        // log.
        if (msg_scene_ins_id != _sceneModel.scene_ins_id)
        {
            return;
        }

        var list = new List<ObjAppearData>();
        ushort count = reader.ReadUInt16();

        for (ushort i = 0; i < count; ++i)
        {
            var data = ObjAppearData.ReadAppearData(reader);

            list.Add(data);
        }

        Log.AddNetLog("ObjectModel::RecvGetObjAppearData sceneinsid:{0}, data:{1}", _sceneModel.scene_ins_id, string.Join(",", Array.ConvertAll<ObjAppearData, string>(list.ToArray(), (ObjAppearData d) => d.ToString())));

        if (dze != null)
            dze(list);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendGetDynAppearData(List<string> dyn_appear_list)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvGetDynAppearData(bool ok, Hashtable ht)
    {
        if (!ok)
        {
            return;
        }

        var dyn_appear_map = ht["dyn_appear_map"] as Hashtable;
        if (dyn_appear_map != null)
        {
            // Entries merge into _dyn_appear_map by name: a repeated name overwrites the older
            // data and names not in the packet keep their earlier values.
            foreach (DictionaryEntry entry in dyn_appear_map)
            {
                var appear_name = Convert.ToString(entry.Key);
                RoleAppearData data = ConvertUtils.ChangeType4Hashtable<RoleAppearData>(entry.Value);
                _dyn_appear_map[appear_name] = data;
            }
        }

        // Binding runs even when the packet had no map, so the control still gets whatever
        // appearances were stored before.
        control.BindDynAppear(_dyn_appear_map);
    }

    #endregion

    #region GetObjFightData

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void _ClearLocalFightData()
    {
        // Both the fight data map and the skill data map are emptied together.
        _obj_fight_data_map.Clear();
        _obj_skill_data_map.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void BindLocalFightData(ObjData data)
    {
    }

    #endregion

    #region FightData

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvFightData(bool ok, Hashtable ht)
    {
    }

    #endregion

    #region FightDataUpdate

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvFightDataUpdate(bool ok, Hashtable ht)
    {
    }

    #endregion

    #region Add Obj

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvAddLocalObj(bool ok, Hashtable ht)
    {
    }

    #endregion

    #region Add Monster

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour AddLocalMonster(float x, float y, int sceneaoi_id, entity.MonsterBase mbase, ObjBehaviour master, int dir, int phase_id, int camp_id)
    {
        // A direction of 0 means "pick one": Random.Range with int bounds gives a random angle
        // from 0 to 359.
        if (dir == 0)
        {
            dir = UnityEngine.Random.Range(0, 360);
        }

        var data = new ObjData();
        // Local monsters get aoi id 0 because the server never assigned them one.
        data.aoi_id = 0;
        data.base_id = mbase.id;
        data.aoi_type = AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER;
        data.pos = PluginMM.scene.GetPos(x, y);
        data.direction = (short)dir;

        data.master_aoi_id = master != null ? master.Data.aoi_id : 0;

        // Starts at full health from the monster's base max hp, with no secondary or tertiary hp.
        data.SetObjectHp(mbase.max_hp, 0, 0);

        data.phase_id = phase_id;

        data.sceneaoi_id = sceneaoi_id;

        data.zhenyin = camp_id;

        // The appearance is created before AddObject registers the object, so it exists when the
        // object is set up.
        PluginMM.scene.CurrentBehavior.CreateLocalMonsterAppear(mbase, data);

        var obj = PluginMM.obj.AddObject(data, true);

        // Only monsters tied to a scene aoi id get a readable ObjId, e.g. 15 gives
        // "local_monster_15"; others keep the default.
        if (sceneaoi_id != 0)
        {
            obj.ObjId = "local_monster_" + sceneaoi_id;
        }

        return obj;
    }

    /// <summary>
    /// 技能召唤的怪物，出现在主人身边
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ObjBehaviour AddLocalSummonMonster(int monster_id, int master_id, ObjBehaviour master)
    {
        // Summons have no scene aoi id and pass direction 0, so they face a random way and get no
        // local_monster ObjId.
        var mbase = DB.MonsterBaseMap[monster_id];
        Vector2 pos = PluginMM.scene.GetRandomPos(master.Data.pos.x, master.Data.pos.z, 2f, 1f);
        // The summon takes the master's phase and camp so it shares the master's phase and fights
        // on its side.
        var obj = AddLocalMonster(pos.x, pos.y, 0, mbase, master, 0, master.Data.phase_id, master.Data.zhenyin);
        // master_id overwrites the master aoi id that AddLocalMonster took from master.Data, so
        // the caller's value decides the link.
        obj.Data.master_aoi_id = master_id;
        return obj;
    }
    #endregion
}
