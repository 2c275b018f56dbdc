/*
 * Spawns scene AOI objects (NPCs, escorts, transfer points, monsters, traps and scene buffers)
 * into the object model from SceneAoi records, filtering them by the role's profession,
 * function-unlock state and whether AI runs locally. LocalAI_AddCustomObj builds one record by
 * hand. LocalAI_AddPhaseObject loads a phase's records, narrows them with FilterAoiList, spawns
 * each through AddSceneAoiObj and hands the results to AddPhaseObjectEvent. The file also creates
 * standalone character objects and runs background preloading of scene bundles and CSV packs;
 * InitLoad must run before ClearPreload or PreLoadScene, because both use the tasks it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using entity;
using UnityEngine;

partial class SceneControl : Control
{
    /// <summary>
    /// Codes compared with SceneAoi.type to pick a spawn branch; the role code is used only for
    /// character objects.
    /// </summary>
    const int AOI_TYPE_ROLE = 1;
    const int AOI_TYPE_GUARD_NPC = 4;
    const int AOI_TYPE_MONSTER = 5;
    const int AOI_TYPE_NPC = 6;
    const int AOI_TYPE_SCENE_BUFFER = 7;
    const int AOI_TYPE_TRAP = 10;
    const int AOI_TYPE_TRANSFER_DOT = 20;

    /// <summary>
    /// 添加场景AOI对象
    /// </summary>
    public ObjBehaviour AddSceneAoiObj(SceneAoi sceneaoi, bool ftp, int camp_id, int item_type, bool raise_error)
    {
        ObjectModel obj_model = PluginMM.obj.model;

        // A nonzero caller_prof limits the record to that profession, so it is skipped for any
        // other role; 0 shows it to every profession.
        if (sceneaoi.caller_prof != 0 && sceneaoi.caller_prof != PluginMM.role.model.role.prof)
            return null;

        float dir = sceneaoi.direction;
        // With ftp, the stored facing is replaced by the angle from the record toward the main
        // role on the XZ plane, using the record's y as Z. Only the monster branch uses dir.
        if (ftp)
        {
            Vector3 main_pos = PluginMM.mainRole.GetMainRolePos();
            dir = MathUtils.XZ2Degree(main_pos.x - sceneaoi.x, main_pos.z - sceneaoi.y);
        }

        //NPC
        if (sceneaoi.type == AOI_TYPE_NPC)
        {
            NpcBase npc_base = DB.NpcBaseMap[sceneaoi.class_id];
            FuncOpenControl func_open = PluginMM.func_open;

            bool f;
            // An NPC tied to a function stays hidden while that function is locked; if unlock info
            // has not arrived yet (HasInfo false), it is shown.
            if (npc_base.func_open_id > 0 && func_open.model.HasInfo)
                f = func_open.IsFuncOpen(npc_base.func_open_id);
            else
                f = true;

            if (!f)
                return null;

            ObjAppearData npc_appear = ObjUtils.CreateNpcAppearData(sceneaoi.class_id, true);
            ObjBehaviour npc_obj = obj_model.AddLocalOther(sceneaoi, npc_appear);
            // Only NvshenAppearData NPCs get a looping idle clip chosen by yueqi_id. Ids outside
            // 1–8 leave gyc null, so no clip plays; ids 1 and 5 share a clip.
            NvshenAppearData nvshen = npc_obj.Data.appear as NvshenAppearData;
            if (nvshen == null)
                return npc_obj;

            string gyc = null;
            switch (nvshen.yueqi_id)
            {
                case 1:
                    gyc = "Tianjin_Idle";
                    break;
                case 2:
                    gyc = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(430556);
                    break;
                case 3:
                    gyc = "Jinhua_Idle";
                    break;
                case 4:
                    gyc = "Hulu_Idle";
                    break;
                case 5:
                    gyc = "Tianjin_Idle";
                    break;
                case 6:
                    gyc = "Xianhaijixiang_Idle";
                    break;
                case 7:
                    gyc = "Jiaxinghuiyi_Idle";
                    break;
                case 8:
                    gyc = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(430618);
                    break;
            }

            if (gyc != null)
                npc_obj.PlayCustom(gyc, obj.ObjAnimPlayMode.Play, WrapMode.Loop);

            return npc_obj;
        }

        //护送者
        if (sceneaoi.type == AOI_TYPE_GUARD_NPC)
        {
            GuardNpcBase guardnpc_base = DB.GuardNpcBaseMap[sceneaoi.class_id];

            GuardNpcAppearData guard_appear = new GuardNpcAppearData();
            guard_appear.SetBaseId(sceneaoi.class_id);
            return obj_model.AddLocalOther(sceneaoi, guard_appear);
        }

        if (sceneaoi.type == AOI_TYPE_TRANSFER_DOT)
        {
            TransferDotBase dot = DB.TransferDotBaseMap[sceneaoi.class_id];

            // Transfer points with sort_id 100 or above are never spawned.
            if (dot.sort_id >= 100)
                return null;

            ItemAppearData app = new ItemAppearData();
            app.nick = dot.title;
            app.res_id = dot.res_id;
            ObjBehaviour item_obj = obj_model.AddLocalOther(sceneaoi, app);

            // A failed spawn logs the dot's id and sort_id only when raise_error is set; null is
            // returned either way.
            if (item_obj == null)
            {
                if (raise_error)
                {
                    string err = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(539894);
                    Log.LogError(err, new object[] { dot.id, dot.sort_id });
                }
                return null;
            }

            // Only successfully spawned transfer points are kept in _transmit_list.
            _transmit_list.Add(item_obj);
            return item_obj;
        }

        //生物
        if (sceneaoi.type == AOI_TYPE_MONSTER)
        {
            // Monsters, traps and scene buffers exist only when AI runs locally; otherwise these
            // branches return null.
            if (!IsLocalAI)
                return null;

            MonsterBase monster_base = DB.MonsterBaseMap[sceneaoi.class_id];
            // The float facing is truncated, e.g. 45.7 becomes 45.
            return obj_model.AddLocalMonster(sceneaoi.x, sceneaoi.y, sceneaoi.id, monster_base, null, (int)dir, sceneaoi.phase_id, camp_id);
        }

        if (sceneaoi.type == AOI_TYPE_TRAP)
        {
            if (!IsLocalAI)
                return null;

            // The record's y becomes the world Z coordinate, at height 0.
            return obj_model.AddLocalTrap(sceneaoi.class_id, sceneaoi.id, new Vector3(sceneaoi.x, 0, sceneaoi.y));
        }

        if (sceneaoi.type == AOI_TYPE_SCENE_BUFFER)
        {
            if (!IsLocalAI)
                return null;
            // Scene buffers need item_type 3. LocalAI_AddPhaseObject passes 0, so buffers listed
            // in a phase are never spawned there.
            if (item_type != 3)
                return null;

            Vector3 pos = new Vector3(sceneaoi.x, 0f, sceneaoi.y);
            return obj_model.AddLocalSceneBuffer(sceneaoi.class_id, pos);
        }

        // Any other type logs the type and yields null.
        string sbase1 = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(539954);
        Log.LogError(sbase1, new object[] { sceneaoi.type });
        return null;
    }

    /// <summary>
    /// 本机AI添加自定义对象
    /// </summary>
    public ObjBehaviour LocalAI_AddCustomObj(string obj_id, int aoi_type, int item_type, int base_id, float x, float y, int dir, int phase_id, bool ftp, int camp_id)
    {
        Assert_IsLocalAI();

        // Only these fields are set; obj_id is applied after spawning, and raise_error is true so
        // failures are logged.
        SceneAoi sceneaoi = new SceneAoi();
        sceneaoi.type = aoi_type;
        sceneaoi.class_id = base_id;
        sceneaoi.x = x;
        sceneaoi.y = y;
        sceneaoi.direction = dir;
        sceneaoi.phase_id = phase_id;
        ObjBehaviour res = AddSceneAoiObj(sceneaoi, ftp, camp_id, item_type, true);

        // If obj_id is null, the object keeps the ObjId the model gave it.
        if (res == null)
        {
            string log = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(540040);
            Log.LogError(log, new object[] { obj_id, aoi_type });
        }
        else if (obj_id != null)
        {
            res.ObjId = obj_id;
        }

        return res;
    }

    /// <summary>
    /// 本机AI添加场景阶段对象
    /// </summary>
    public void LocalAI_AddPhaseObject(int phase_id, int type, int num, bool ftp, int camp_id)
    {
        Assert_IsLocalAI();

        int prof = PluginMM.role.model.role.prof;
        // Records are looked up by the current scene, the phase and the role's profession.
        List<SceneAoi> sceneaoi_list = DBUtils.GetSceneAoiListBySceneId(model.scene_id, phase_id, prof);
        sceneaoi_list = FilterAoiList(sceneaoi_list, type, num);

        List<ObjBehaviour> res = new List<ObjBehaviour>();

        foreach (SceneAoi each in sceneaoi_list)
        {
            // Failed or filtered-out spawns are skipped, so the event gets only real objects,
            // possibly an empty list.
            ObjBehaviour obj = AddSceneAoiObj(each, ftp, camp_id, 0, true);
            if (obj == null)
                continue;
            res.Add(obj);
        }

        // The event is raised only if it has subscribers.
        if (AddPhaseObjectEvent == null)
            return;

        AddPhaseObjectEvent(res);
    }

    /// <summary>
    /// Type 0 returns the input list itself. Type 1 keeps records with no live object. Type 2 tops
    /// up to num at random. Any other type returns an empty list.
    /// </summary>
    List<SceneAoi> FilterAoiList(List<SceneAoi> list, int type, int num)
    {
        //全部添加
        if (type == 0)
            return list;

        var new_list = new List<SceneAoi>();

        //未显示
        if (type == 1)
        {
            foreach (var each in list)
            {
                ObjBehaviour obj = PluginMM.obj.FindBySceneAoiId(each.id);
                if (obj == null)
                {
                    new_list.Add(each);
                }
            }
        }
        //不足随机添加
        else if (type == 2)
        {
            // _added_scene_aoi_ids is created on first use and persists across calls, counting
            // every id picked in type 2 mode.
            if (_added_scene_aoi_ids == null) _added_scene_aoi_ids = new List<int>();
            int cur_used = 0;
            foreach (var each in list)
            {
                if (_added_scene_aoi_ids.Contains(each.id))
                {
                    cur_used++;
                    continue;
                }
                new_list.Add(each);
            }

            //剔除数量
            int remove_num = num - cur_used;
            if (remove_num < 0)
                remove_num = 0;
            // Random entries are removed until the count reaches the target; if it is already at
            // or below the target, nothing is removed.
            while (new_list.Count > remove_num)
            {
                int rand = UnityEngine.Random.Range(0, new_list.Count);
                new_list.RemoveAt(rand);
            }
            // Chosen ids are recorded so that later type 2 calls count them as used.
            foreach (var each in new_list)
            {
                _added_scene_aoi_ids.Add(each.id);
            }
        }

        return new_list;
    }

    /// <summary>
    /// Builds a role-type object at pos with aoi_id 0, a fixed 1000 HP, a high-quality model, head
    /// info hidden at first and a fixed speed, then adds it through the object control.
    /// </summary>
    public ObjBehaviour LocalAI_AddCharacterBase(CharacterListBase cb, Vector3 pos, int direction)
    {
        var data = new ObjData();
        data.pos = pos;
        data.aoi_id = 0;
        data.aoi_type = AOI_TYPE_ROLE;
        data.SetDataHp(1000, 0, 0);
        // The facing is narrowed to short.
        data.direction = (short)direction;

        var app = RoleAppearData.FromCharacterBase(cb, null);
        app.max_hp = 1000;
        app.model_quality = ObjModelQuality.High;

        app.init_head_info_visible = false;

        //速度
        data.speed = 0.006f;

        data.appear = app;

        ObjBehaviour res = PluginMM.obj.AddObject(data, true);

        return res;
    }

    public ObjBehaviour LocalAI_AddCharacterBase(CharacterListBase cb, Transform pos_t)
    {
        // Uses the transform's position and its Y rotation, truncated, e.g. 270.9 becomes 270.
        return LocalAI_AddCharacterBase(cb, pos_t.position, (int)pos_t.eulerAngles.y);
    }

    static string GetLoadingImageId(object sbase)
    {
        string res;
        // Returns null when loading_image_ids is null or empty. Otherwise it returns one random
        // comma-separated entry; Split keeps empty entries, so "a,,b" gives three candidates, one
        // of them empty.
        if (string.IsNullOrEmpty(((SceneBase)sbase).loading_image_ids))
        {
            res = null;
        }
        else
        {
            string loading_image_ids = ((SceneBase)sbase).loading_image_ids;
            char[] sepa = { ',' };
            res = ArrayUtils.GetRandom<string>(loading_image_ids.Split(sepa));
        }
        return res;
    }

    void InitLoad()
    {
        _preload_scene_task = new Task(true);
        _preload_csv_task = new Task(true);
        // CSV preloading is triggered again on each task update and role level-up.
        PluginMM.task.model.TaskUpdateEvent += PreloadCsv;
        PluginMM.role.model.RoleLevelUpEvent += PreloadCsv;
        _load_task = new Task(true);
    }
    void ClearPreload(bool stop_scene, bool stop_csv)
    {
        if (stop_scene)
        {
            // Stopping a task also drops its pack, so the next PreLoadScene for the same scene
            // starts again instead of returning early.
            _preload_scene_task.Stop();
            _preload_scene_pack = null;
        }
        if (stop_csv)
        {
            _preload_csv_task.Stop();
            _preload_csv_packs = null;
        }
    }

    public void PreLoadScene(int scene_id)
    {
        // Low-memory devices skip scene preloading entirely.
        if (QualityUtils.IsLowMem)
            return;

        bool stop;
        // A load starts only when no pack is held or the held pack is for another scene; repeating
        // the same scene id does nothing.
        if (_preload_scene_pack != null)
        {
            stop = _preload_scene_pack.scene_id != scene_id;
        }
        else
        {
            stop = true;
        }

        if (!stop)
            return;

        _preload_scene_task.Start(LoadSceneBundle(scene_id));
    }
}
