/*
 * Runs the client-side handling for scene objects in this part of ObjectControl. It puts the
 * current charm activity's avatars on two NPC base ids, both in the NPC table and on NPCs already
 * in _obj_map. In scene sort 1 it turns each object's particle effect on or off by how close it is
 * to entries in model.TunshiDict. It also sets up fake players from the scene's
 * FakePlayerActionMap entry. OnFakePlayerSetting stores raw settings, UpdateFakePlayerSetting
 * derives the effective ones, and InitFakePlayerAction fills the node and id lists that
 * AddFakePlayer reads before it starts _UpdateFakePlayerAction on _fake_playter_task.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;

/** 管理界面对象 */
partial class ObjectControl:Control
{
    ////////////////////////////////////////////////////////
    // 事件处理

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleOnGetGlobalInfoEvent()
    {
        // The activity lookup sits outside the try, so only the two NPC table writes below are
        // guarded by the catch.
        int activity_charm_config_id = PluginMM.global_charm.model.global_info.activity_charm_config_id;
        entity.PkCharmActivities activityBaseData = DB.PkCharmActivitiesMap[activity_charm_config_id];
        try
        {
            // Writes the avatar into the NPC base table's role_appear dictionary; NPCs already in
            // the scene are patched separately by the loop below.
            DB.NpcBaseMap[10073].role_appear["avatar_id"] = activityBaseData.waixin_id;
            DB.NpcBaseMap[10074].role_appear["avatar_id"] = activityBaseData.waixin_id2;
        }
        catch (Exception e)
        {
            // The exception is only logged, and the method still goes on to update live objects.
            Log.LogError("Failed to UpdateCharmObj NPCBaseMap ");
        }
        ObjBehaviour[] array = _obj_map.Values;
        for (int i = 0; i < array.Length; i++)
        {
            ObjBehaviour obj = array[i];
            // Only NPC objects are considered; a player or other object with a matching base_id is
            // skipped.
            if (obj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_NPC)
                continue;
            RoleAppearData roleAppear;
            if (obj.Data.base_id == 10073)
            {
                // An NPC whose appear data is not RoleAppearData is left unchanged.
                roleAppear = obj.Data.appear as RoleAppearData;
                if (roleAppear == null)
                    continue;
                roleAppear.avatar_id = activityBaseData.waixin_id;
                // OnChangeAppearData is called after avatar_id has been changed, so the object
                // refreshes with the new avatar.
                obj.OnChangeAppearData();
            }
            else if (obj.Data.base_id == 10074)
            {
                roleAppear = obj.Data.appear as RoleAppearData;
                if (roleAppear == null)
                    continue;
                roleAppear.avatar_id = activityBaseData.waixin_id2;
                obj.OnChangeAppearData();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateParticalAppear()
    {
        int npc_aoi_id;
        ObjBehaviour mission_obj=null;
        bool is_active = false;
        string charm_nick = null;
        string charm_title = null;

        // Throttled through TimeUtils.CheckFreq under this key, with 1000 as the interval.
        if (!TimeUtils.CheckFreq("ObjectControl.UpdateParticalAppear", 1000))
        {
            return;
        }
        // Returns in every scene whose sort id is not 1.
        if (PluginMM.scene.model.scene_base.scene_sort_id != 1)//跨服
        {
            return;
        }
        ObjBehaviour[] arObj = _obj_map.Values;
        for (int i = 0; i < arObj.Length; i++)
        {
            mission_obj = arObj[i];
            is_active = false;
            npc_aoi_id = mission_obj.Data.aoi_id;
            // An object with a master_aoi_id above zero is checked under its master's id instead
            // of its own.
            if (mission_obj.Data.master_aoi_id > 0)
            {
                npc_aoi_id = mission_obj.Data.master_aoi_id;
            }
            charm_nick = null;
            charm_title = null;
            // Objects whose id is itself a key in TunshiDict skip the distance test and get
            // is_active false. Example: an object at (3,4) and an entry at (0,0) are 5 apart,
            // which is under 10, so the object is active with that entry's nick; an entry at (8,6)
            // is exactly 10 away and does not match.
            if (!model.TunshiDict.ContainsKey(npc_aoi_id))
            {
                foreach (var charm in model.TunshiDict)
                {
                    if (Vector2.Distance(mission_obj.Data.Pos2, new Vector2(charm.Value.x, charm.Value.y)) < 10)
                    {
                        is_active = true;
                        charm_nick = charm.Value.nick;
                        // A custom diy_name takes priority; otherwise the title comes from the
                        // entry's equipment base record.
                        if (string.IsNullOrEmpty(charm.Value.diy_name))
                        {
                            charm_title = DB.EquipBaseMap[charm.Value.equip_id].title;
                        }
                        else
                        {
                            charm_title = charm.Value.diy_name;
                        }
                        // The first matching entry in dictionary enumeration order wins.
                        break;
                    }
                }
            }
            // Called for every object on each pass, with false and nulls when nothing matched, so
            // an earlier activation is turned off again.
            mission_obj.HidePartical(is_active, charm_nick, charm_title);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RemoveFakePlayer(ObjBehaviour obj)
    {
        _fake_player_list.Remove(obj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnFakePlayerSetting(int is_client_show_robot,int client_show_robot_num)
    {
        // The raw values are kept even when no scene is loaded, so InitFakePlayerAction can apply
        // them later through UpdateFakePlayerSetting.
        _ori_is_client_show_robot = is_client_show_robot;
        _ori_client_show_robot_num = client_show_robot_num;
        if (PluginMM.scene.model.scene_base == null)
        {
            return;
        }
        UpdateFakePlayerSetting();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateFakePlayerSetting()
    {
        int ori_is_client_show_robot = _ori_is_client_show_robot;
        int client_show_robot_num = _ori_client_show_robot_num;

        //手机机型
        if (QualityUtils.IsLowMem)
        {
            // Integer division, so 5 becomes 2.
            client_show_robot_num /= 2;
        }
        if (PluginMM.scene.model.scene_base.id == 10001)
        {
            // Both adjustments can apply: 5 on a low-memory device in scene 10001 gives 2 * 3 = 6.
            client_show_robot_num *= 3;
        }

        bool is_client_show_robot = ori_is_client_show_robot == 1;
        // If the effective values have not changed, nothing happens.
        if (is_client_show_robot == _is_client_show_robot && client_show_robot_num == _client_show_robot_num)
        {
            return;
        }
        _is_client_show_robot = is_client_show_robot;
        _client_show_robot_num = client_show_robot_num;

        // In a scene with no fake-player config there is no task to stop.
        if (!_scene_has_fake_setting)
        {
            return;
        }

        //如果修改为不显示
        if (_is_client_show_robot && _client_show_robot_num > 0)
        {
            // The task keeps running only while showing is on and the count is above zero;
            // otherwise it falls through to stop.
            return;
        }
        StopFakePlayerAction();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void StopFakePlayerAction()
    {
        // Stops the task only if it is running, but clears the field in every case, so the next
        // InitFakePlayerAction creates a new Task.
        if (_fake_playter_task != null && _fake_playter_task.IsRunning)
        {
            _fake_playter_task.Stop();
        }
        _fake_playter_task = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitFakePlayerAction()
    {
        UpdateFakePlayerSetting();
        // Fake players still in the list are logged as an error and the list is cleared.
        if (_fake_player_list.Count > 0)
        {
            Log.LogError("FakePlayerAction function is not implement!");
            _fake_player_list.Clear();
        }

        //计算
        _fake_player_appear_nodes.Clear();
        _fake_player_nodes.Clear();
        _fake_player_end_nodes.Clear();
        _fake_player_pet_ids.Clear();
        _fake_player_horse_ids.Clear();

        // With no config for this scene, the flag stays false and no task is started.
        if (!DB.FakePlayerActionMap.HasKey(PluginMM.scene.model.scene_base.id))
        {
            _scene_has_fake_setting = false;
            return;
        }
        _scene_has_fake_setting = true;

        FakePlayerAction fpa = DB.FakePlayerActionMap[PluginMM.scene.model.scene_base.id];
        int i = 0;

        // The config lists are flat alternating x,y values, so four entries give two Vector2
        // nodes.
        for (i = 0; i < fpa.appear_nodes.Count; i += 2)
        {
            _fake_player_appear_nodes.Add(new Vector2(ConvertUtils.ToFloat(fpa.appear_nodes[i].ToString()), ConvertUtils.ToFloat(fpa.appear_nodes[i + 1].ToString())));
        }

        for (i = 0;i < fpa.nodes.Count; i+=2)
        {
            _fake_player_nodes.Add(new Vector2(ConvertUtils.ToFloat(fpa.nodes[i].ToString()), ConvertUtils.ToFloat(fpa.nodes[i + 1].ToString())));
        }

        for (i = 0; i < fpa.end_nodes.Count; i += 2)
        {
            _fake_player_end_nodes.Add(new Vector2(ConvertUtils.ToFloat(fpa.end_nodes[i].ToString()), ConvertUtils.ToFloat(fpa.end_nodes[i + 1].ToString())));
        }

        // Each id is turned into a string and parsed with ConvertUtils.ToInt.
        for (i = 0; i < fpa.pet_ids.Count; i++)
        {
            _fake_player_pet_ids.Add(ConvertUtils.ToInt(fpa.pet_ids[i].ToString()));
        }

        for (i = 0; i < fpa.horse_ids.Count; i++)
        {
            _fake_player_horse_ids.Add(ConvertUtils.ToInt(fpa.horse_ids[i].ToString()));
        }

        // An existing task object is reused and restarted with a fresh _UpdateFakePlayerAction
        // enumerator.
        if (_fake_playter_task == null)
        {
            _fake_playter_task = new Task(true);
        }
        _fake_playter_task.Start(_UpdateFakePlayerAction());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearFakePlayers()
    {
        _fake_player_list.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private ObjBehaviour AddFakePlayer(Vector3 postion,int gender,string nick)
    {
        // The upper bound of the int Random.Range is exclusive, so prof is 1 to 3, matching the
        // three skin cases below.
        int   prof = UnityEngine.Random.Range(1, 4);
        long max_hp = 10000;
        int     horse_id;
        int    horse_skin_equip_id = 0;
        float speed = 0;

        // Picks a random entry from the list filled by InitFakePlayerAction; a horse id of 0 or
        // less keeps the on-foot speed of 0.006.
        horse_id = _fake_player_horse_ids[UnityEngine.Random.Range(0, _fake_player_horse_ids.Count)];
        horse_skin_equip_id = 0;
        speed = 0.006f;

        if (horse_id > 0)
        {
            speed = 0.007f;
            // Horse skins are set only when IsMajia is true; otherwise the skin id stays 0.
            if (CreateRoleControl.IsMajia)
            {
                switch (prof)
                {
                    case 1:
                        horse_skin_equip_id = 21011087;
                        break;
                    case 2:
                        horse_skin_equip_id = 21011088;
                        break;
                    case 3:
                        horse_skin_equip_id = 21011089;
                        break;
                }
            }
        }

        ObjData data = new ObjData();

        data.aoi_type = (byte)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
        data.aoi_id = 0;
        // The Vector3's x and z are used as the ground-plane coordinates.
        data.pos = PluginMM.scene.GetPos(postion.x, postion.z);
        data.SetObjectHp(max_hp, 0, 0);
        data.speed = speed;

        RoleAppearData roleAppear = new RoleAppearData();

        roleAppear.prof = (byte)prof;
        roleAppear.aoi_type = data.aoi_type;
        roleAppear.max_hp = max_hp;
        roleAppear.max_hp_pet_in = 0;
        roleAppear.max_hp_pet_out = 0;
        roleAppear.nick = nick;
        roleAppear.level = 1;
        roleAppear.gender = (byte)gender;
        roleAppear.horse_id = horse_id;
        roleAppear.horse_skin_equip_id = horse_skin_equip_id;

        data.appear = roleAppear;

        // The new object is handed the shared node and end-node lists so that it can run its own
        // fake movement.
        ObjBehaviour ob = PluginMM.obj.AddObject(data, true);
        ob.StartFakeAction(_fake_player_nodes, _fake_player_end_nodes);

        return ob;
    }
}
