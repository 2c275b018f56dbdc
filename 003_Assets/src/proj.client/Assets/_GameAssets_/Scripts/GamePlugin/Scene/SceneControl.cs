using System.Collections.Generic;
using System;
using UnityEngine;
using entity;
using System.Collections;

internal partial class SceneControl : Control
{
    IEnumerator _PreLoadScene(int scene_id)
    {
        while (!_load_pack.equip_task.is_done)
            yield return null;

        InitScenePicture();

        yield break;
    }

    public void LoadScene(int scene_id, bool is_fastest)
    {
        if (_load_pack == null || _load_pack.scene_id != scene_id)
            _load_task.Start(_LoadScene(scene_id, is_fastest));
    }

    IEnumerator _LoadScene(int scene_id, bool is_fastest)
    {
        _load_pack = new SceneResPack();
        _load_pack.scene_id = scene_id;

        yield break;
    }

    #region 预加载
    void PreloadCsv()
    {
        if (QualityUtils.IsLowMem)
            return;

        if (model.is_local_ai)
            return;

        if (model.is_local_scene)
            return;

        if (!model.is_ready)
            return;

        if (BaseApp.IsPreview)
            return;

        var role = PluginMM.role.model.role;
        if (role == null)
            return;

        var scene_ids = new List<int>();
        foreach (var scene in DB.ScenePreLoadList)
        {
            if (!ArrayUtils.Contains(scene.scene_ids, model.scene_id))
                continue;
            if (scene.levels != null && scene.levels.Length > 0)
            {
                if (Array.IndexOf(scene.levels, role.level) < 0)
                    continue;
            }
            if (scene.task_ids != null && scene.task_ids.Length > 0)
            {
                if (!PluginMM.task.model.HasUnfinishedTasks(scene.task_ids))
                    continue;
            }
            scene_ids.AddRange(scene.dst_scene_ids);
        }

        Log.LogInfo("预加载 %s的场景数据", StringUtils.FormatList(scene_ids));
        if (scene_ids.Count == 0)
        {
            ClearPreload(false, true);
            return;
        }
        _preload_csv_task.Start(_PreloadCsv(scene_ids));
    }

    IEnumerator _PreloadCsv(List<int> scene_ids)
    {
        //需要加载的CSV
        IEnumerable csv_group_ids = new int[] {
            (int)enCsvGroup.data_scene,
            (int)enCsvGroup.data_scene_block,
            (int)enCsvGroup.data_scene_entity_0,
            (int)enCsvGroup.data_scene_entity_1,
            (int)enCsvGroup.data_scene_entity_2,
            (int)enCsvGroup.data_scene_entity_3,
            (int)enCsvGroup.data_scene_entity_4,
            (int)enCsvGroup.data_scene_entity_5,
            (int)enCsvGroup.data_scene_entity_6,
            (int)enCsvGroup.data_scene_entity_7,
            (int)enCsvGroup.data_scene_term,
            (int)enCsvGroup.data_scene_trigger,
            (int)enCsvGroup.data_scene_inspire,
            (int)enCsvGroup.data_scene_message,
            (int)enCsvGroup.data_scene_drop,
            (int)enCsvGroup.data_scene_tips,
            (int)enCsvGroup.data_scene_furniture,
            (int)enCsvGroup.data_scene_random,
            (int)enCsvGroup.data_scene_camera,
            (int)enCsvGroup.data_scene_camera_area,
            (int)enCsvGroup.data_scene_area,
            (int)enCsvGroup.data_scene_fun,
            (int)enCsvGroup.data_team_boss,
        };

        using (ListPool.Get(out List<int> block_prefab_ids))
        using (ListPool.Get(out List<int> msg_ids))
        using (ListPool.Get(out List<int> entity_ids))
        using (ListPool.Get(out List<string> particle_paths))
        using (ListPool.Get(out List<int> combat_load_new_battle))
        using (ListPool.Get(out List<int> combat_load_event))
        using (ListPool.Get(out List<int> trigger_load_task))
        using (ListPool.Get(out List<int> trigger_load_story))
        {
            foreach (var scene_id in scene_ids)
            {
                var csv_scene = DB2.GetScene(scene_id, false);
                if (csv_scene != null)
                {
                    foreach (var area_id in csv_scene.area_ids)
                    {
                        var csv_area = DB2Scene.GetArea(area_id, false);
                        if (csv_area == null)
                            continue;
                        foreach (var block_id in csv_area.block_ids)
                        {
                            var csv_block = DB2Scene.GetBlock(block_id, false);
                            if (csv_block == null)
                                continue;
                            block_prefab_ids.AddRange(csv_block.prefab_ids);
                        }
                    }
                }


                var csv_entity = DB2.GetSceneEntity(scene_id, false);
                if (csv_entity == null)
                    continue;


                // MSG
                foreach (var message_id in csv_entity.message_ids)
                {
                    var csv_message = DB2.GetSceneMessage(message_id, false);
                    if (csv_message == null)
                        continue;
                    msg_ids.Add(csv_message.record_id);
                    //YYLink
                    foreach (var field in csv_message.fields)
                    {
                        if (field.object_list == null)
                            continue;
                        foreach (var item in field.object_list.items)
                        {
                            if (item.type != CHAT_APP.ET_3D)
                                continue;
                            msg_ids.Add(item.id);
                        }
                    }
                }


                // SCENE_ENTITY
                foreach (var entity_id in csv_entity.entity_ids)
                {
                    var csv_monster = DB2.GetSceneEntityMonster(entity_id, false);
                    if (csv_monster != null)
                    {
                        entity_ids.Add(csv_monster.model_id);
                        particle_paths.Add(csv_monster.spawn_particle);
                        particle_paths.Add(csv_monster.dead_particle);
                    }
                    else
                    {
                        var csv_monster_ai = DB2.GetSceneEntityMonsterAI(entity_id, false);
                        if (csv_monster_ai != null)
                        {
                            entity_ids.Add(csv_monster_ai.role_model_id);
                            hudview.MonsterAnchorId.Add((int)csv_monster_ai.role_profession);
                        }
                    }
                }
                
                if (csv_entity.combat != null)
                {
                    var combat = csv_entity.combat;
                    switch (combat.start_mode)
                    {
                        default: break;
                        case SceneEntityCombatStartMode.NEW_BATTLE:
                            if (combat.new_battles != null)
                                combat_load_new_battle.AddRange(combat.new_battles);
                            break;
                        case SceneEntityCombatStartMode.ON_EVENT:
                            if (combat.on_event != null)
                                combat_load_event.Add(combat.on_event.event_id);
                            break;
                    }
                }


                if (csv_entity.triggers != null)
                    foreach (var csv_trigger in csv_entity.triggers)
                    {
                        foreach (var condition in csv_trigger.conditions)
                        {
                            switch (condition.type)
                            {
                                default: break;
                                case SceneEntityTriggerConditionType.TASK_ACCEPTED:
                                case SceneEntityTriggerConditionType.TASK_FINISHED:
                                    if (condition.param != null && condition.param.int_params != null)
                                        trigger_load_task.AddRange(condition.param.int_params);
                                    if (condition.param != null && condition.param.subtask_id > 0)
                                        trigger_load_task.Add(condition.param.subtask_id);
                                    break;
                            }
                        }
                        foreach (var action in csv_trigger.actions)
                        {
                            switch (action.type)
                            {
                                default: break;
                                case SceneEntityTriggerActionType.TASK_ACCEPT:
                                case SceneEntityTriggerActionType.TASK_ACCEPT_SUBSET:
                                case SceneEntityTriggerActionType.TASK_COMMIT:
                                case SceneEntityTriggerActionType.TASK_COMMIT_SUBSET:
                                    if (action.param != null && action.param.int_params != null)
                                        trigger_load_task.AddRange(action.param.int_params);
                                    if (action.param != null && action.param.subtask_id > 0)
                                        trigger_load_task.Add(action.param.subtask_id);
                                    break;
                            }
                        }
                    }


                var csv_tasks = DB2.GetSceneTrigger(scene_id, false);
                // TASK
                if (csv_tasks != null)
                    foreach (var csv_task in csv_tasks)
                    {
                        trigger_load_task.Add(csv_task.task_id);
                    }



                var csv_story = DB2.GetSceneStory(scene_id, false);
                // STORY
                if (csv_story != null)
                    foreach (var csv_s in csv_story)
                    {
                        trigger_load_story.Add(csv_s.story_id);
                    }

            }

            // BLOCK
            foreach (var obj in csv_group_ids)
            {
                var group = (int)obj;
                Log.LogInfo("预加(%s)载数据", group);
                yield return DB.CoLoad(group);
            }


            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(msg_ids));
            foreach (var msg_id in msg_ids)
            {
                var task = DB2DailyActivity.LoadMessage(msg_id);
                while (!task.is_done)
                    yield return null;
            }

            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(block_prefab_ids));
            foreach (var block_prefab_id in block_prefab_ids)
            {
                var task = scene_prefab.LoadFirstPrefab(block_prefab_id);
                while (!task.is_done)
                    yield return null;
            }

            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(entity_ids));
            foreach (var entity_id in entity_ids)
            {
                var task = ResPreLoad.Instance.LoadModel(entity_id);
                while (!task.is_done)
                    yield return null;
				
				//设置光照更新 给模型换个shader
				var model_updator = new ModelUpdator(entity_id);
				model_updator.ChangeShader();
            }
            


            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(particle_paths));
            foreach (var path in particle_paths)
            {
                var task = particle.manager.LoadAssetAsync(path);
                while (!task.is_done)
                    yield return null;
            }


            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(combat_load_new_battle));
            foreach (var battle_id in combat_load_new_battle)
            {
                var task = combat.DB.LoadBattle(battle_id);
                while (!task.is_done)
                    yield return null;
            }

            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(combat_load_event));
            foreach (var event_id in combat_load_event)
            {
                var task = DB.Load(event_id);
                while (!task.is_done)
                    yield return null;
                var evt = DB.Get2<ICombatEvent>(event_id);
                {
                    var task0 = combat.DB.LoadBattle(evt.battle_id);
                    while (!task0.is_done)
                        yield return null;
                }
            }
            
            Log.LogInfo("预加载(%s)载数据", StringUtils.FormatList(trigger_load_task));
            foreach (var task_id in trigger_load_task)
            {
                var csvClientTask = DB.GetOnce<ClientTask>(task_id);
                if(csvClientTask == null) continue;
                var clientTaskPhase = csvClientTask.group == ClientTask.FuncType.Main
                    ? DB.Get<ClientTaskPhase>((int)csvClientTask.group)
                    : null;
                var phase = clientTaskPhase != null ? clientTaskPhase.phase : csvClientTask.phase;

                var ease = false;
                if (phase == (int)ClientTask.Phase.Three)
                {
                    if (!ease)
                    {
                        ease = true;
                        yield return new WaitForSeconds(2f);
                    }
                }
                var task = PluginMM.task.DB.LoadClientTask(task_id);
                while (!task.is_done)
                    yield return null;
            }

            Log.LogInfo("预加(%s)载数据", StringUtils.FormatList(trigger_load_story));
            foreach (var story_id in trigger_load_story)
            {
                var task = PluginMM.story.DB.LoadStory(story_id);
                while (!task.is_done)
                    yield return null;
            }

        }

        yield break;
    }

    public IEnumerator ChangeMat(GameObject go,string name)
    {
        var shader = Shader.Find(name);
        var renders = go.GetComponentsInChildren<UnityEngine.Renderer>();
        foreach (var render in renders)
        {
            if (render.material != null)
                render.material.shader = shader;
            
            yield return null;
        }
    }

    #endregion

    #region 地图寻路
    private Action guq;
    public event Action MapMaskChangeEvent
    {
        add
        {
            Action __ms, ms0, ms1;
            __ms = guq;
            do
            {
                ms0 = __ms;
                ms1 = (Action)Delegate.Combine(ms0, value);
                __ms = System.Threading.Interlocked.CompareExchange(ref guq, ms1, ms0);
            } while (!ReferenceEquals(__ms, ms0));
        }
        remove
        {
            Action __ms, ms0, ms1;
            __ms = guq;
            do
            {
                ms0 = __ms;
                ms1 = (Action)Delegate.Remove(ms0, value);
                __ms = System.Threading.Interlocked.CompareExchange(ref guq, ms1, ms0);
            } while (!ReferenceEquals(__ms, ms0));
        }
    }
    void ClearMap()
    {
        _map_height = 100;
        _map_width = 100;
        _astar = null;
        _mm = null;
        _tmp_block = null;
        _tmp_block_changed = false;
    }

    void InitScenePicture()
    {
    }

    // 获取地面点击的位置
    public Vector3? Screen2Terrain(Vector2 spos) {
        var pCamera = CameraUtils.main;
        if (pCamera == null) {
            return null;
        }

        RaycastHit hit;
        Ray ray = pCamera.ScreenPointToRay(new Vector3(spos.x, Screen.height - spos.y, 0));
        // 射线只与地面发生碰撞 3584=512+3072
        if (Physics.Raycast(ray, out hit, 1000f, 3584)) {
            // 点击任何碰撞体都是该碰撞体的碰撞面
            return hit.point;
        }

        return null;
    }

    /// <summary> 根据xy坐标获取坐标对应的高度 </summary>
    public float GetHeight(float x, float y) {
        float delta_y = 0.01f;
        var ray = new Ray(new Vector3(x, 500, y), Vector3.down);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 1000f, 3584))
        {
            return hit.point.y + delta_y;
        }

        return 0;
    }

    /// <summary> 根据xy坐标获取坐标对应的法线 </summary>
    public Vector3 GetNormal(float x, float y)
    {
        return Vector3.up;
    }

    /// <summary> 根据xy坐标获取坐标 </summary>
    public Vector3 GetPos(float x, float y)
    {
        var height = GetHeight(x, y);
        var temp = new Vector3(x, height, y);
        return temp;
    }

    /// <summary>
    /// 根据xyz 获取地面坐标 y轴为地面坐标
    /// Raycast 返回 的是地面坐标 而非法线交点
    /// </summary>
    public Vector3 GetPos(Vector3 pos)
    {
        var height = GetHeight(pos.x, pos.z);
        pos.y = height;
        return pos;
    }

    public bool IsValidPos(float x,float y)
    {
        return x < _map_width && x >= 0 && y >= 0 && y < _map_height;
    }

    void InitMapMask(byte[] data)
    {
        Log.LogGameState("map mask resource not exist, use default");
        _tmp_block = null;
        _mm = new MapMask();
        _mm.Load(data);

        _map_width = _mm.width;
        _map_height = _mm.height;
        _map_border = new Rect(0, 0, _map_width, _map_height);


        _astar = new findpath.AStar();
        _astar.LoadMask(_mm.width, _mm.height, _mm.masks);

        if (guq != null)
            guq.Invoke();
    }

    public bool HasMapMask
    {
        get
        {
            return _mm != null;
        }
    }

    public bool IsPosFallOff(Vector3 pos)
    {
        return GetMaskValue(pos) == -100;
    }

    int GetMaskValue(Vector3 pos)
    {
        int x = (int)pos.x, y = (int)pos.z;

        if (x < 0 || x >= _map_width || y < 0 || y >= _map_height)
            return 0;

        ApplyTempBlock();

        findpath.AStarCell cell = _astar.GetCell(x, y);
        return MapMask.GetStaticValue(cell.mask);
    }

    public findpath.AStarCell GetAstarCell(int x, int y)
    {
        if (x < 0 || x >= _map_width || y < 0 || y >= _map_height)
            return null;

        return _astar.GetCell(x, y);
    }

    public findpath.AStar GetAStar()
    {
        ApplyTempBlock();
        return _astar;
    }

    public float[] FindSecondPath(float x0, float y0, float x1, float y1)
    {
        float[] xys;
        if (_astar == null)
        {
            xys = new float[4];
            xys[0] = x0;
            xys[1] = y0;
            xys[2] = x1;
            xys[3] = y1;
            return xys;
        }

        if (!IsValidPos(x1, y1))
            return null;

        int EAR = 30;
        int r = _astar.GetRange((int)x0, (int)y0, EAR);

        if (r < EAR) // 在搜索范围内
        {
            xys = new float[4];
            xys[0] = x0;
            xys[1] = y0;
            xys[2] = x1;
            xys[3] = y1;
            return xys;
        }
        return null;
    }
    #endregion
}
