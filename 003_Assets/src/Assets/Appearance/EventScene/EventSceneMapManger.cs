/*
 * Turns a scene's area-of-interest entries into event content and drives the event as coroutines
 * run on a shared Task object. InitMapObject sorts entries into regular monsters, bosses, gates
 * and guard NPCs and queues the lowest phase. StartMapTask runs CreateObjAi, which spawns one
 * phase at a time through EventAddObject and sends the finish message once every listed enemy has
 * been spawned and the current phase is dead. StartHuSongMapTask instead runs CreateHuSongObjAi,
 * which walks spawned guards along a patrol route and spawns nearby enemies at each waypoint.
 * HuSongObjDead and StopTraceMonster react to deaths, and EndGame stops every task before ClearAoi
 * resets the lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using entity;

public class EventSceneMapManger
{
    //守护怪物列表存储用于巡逻
    List<entity.SceneAoi> monsterlist = new List<entity.SceneAoi>();   //当前阶段怪物
    /// <summary>
    /// Monster entries whose base sort id is 2; like monsterlist, they are removed once spawned, so
    /// both lists hold only enemies still waiting to appear.
    /// </summary>
    List<entity.SceneAoi> bosslist = new List<entity.SceneAoi>();   //当前阶段bossList
    /// <summary>
    /// Gate entries of type 20 whose transfer-dot sort id is 5; EventAddObject picks one at random
    /// as the spawn point in subtype 3.
    /// </summary>
    List<entity.SceneAoi> chuansonglist = new List<entity.SceneAoi>();
    /// <summary>
    /// Guard NPC entries of type 4; their patrol ways give the escort routes, and the first entry's
    /// position is where subtype-3 enemies head.
    /// </summary>
    List<entity.SceneAoi> shouhulist = new List<entity.SceneAoi>();

    //护送怪
    List<ObjBehaviour> husonglist = new List<ObjBehaviour>();
    //追杀护送的敌人列表
    private List<ObjBehaviour> enemylist = new List<ObjBehaviour>();

    /// <summary>
    /// Shared by StartMapTask and StartHuSongMapTask; it is created once and reused, so both modes
    /// run on the same Task object.
    /// </summary>
    private Task m_monstertask;

    /// <summary>
    /// Minimap-tracking tasks keyed by the scene aoi id of the spawned enemy; Dictionary.Add throws
    /// if the same id is added twice before ClearAoi.
    /// </summary>
    private Dictionary<int, Task> tracemonstertask = new Dictionary<int, Task>();
    /// <summary>
    /// Sorted phase ids of regular monsters; only its count is read, as the total shown in the wave
    /// tip.
    /// </summary>
    List<int> phase_list = new List<int>();
    /// <summary>
    /// Current phase; UpdatePhase sets it to the lowest phase still unspawned, and it is passed
    /// when spawning guards and enemies.
    /// </summary>
    int phase_id = 0;
    int max_phase_id;
    /// <summary>
    /// Set by UpdatePhase and cleared by EventAddObject; while true, CreateObjAi spawns the current
    /// phase on its next pass.
    /// </summary>
    private bool enemyKilled;

    //创建地图aoi怪物
    public void InitMapObject(List<entity.SceneAoi> aoiList)
    {
        foreach (entity.SceneAoi monster in aoiList)
        {
            // Types handled are 5 (monster), 20 (gate) and 4 (guard NPC); any other type is logged
            // and skipped.
            if (monster.type == 5)
                    //怪物
            {
                var class_id = monster.class_id;
                var baseData = DB.MonsterBaseMap[class_id];

                if (baseData.monster_sort_id == 1)  //普通怪物
                {
                    this.monsterlist.Add(monster);
                }
                else if (baseData.monster_sort_id == 2)    //boss
                {
                    this.bosslist.Add(monster);
                }
                else
                {
                    Log.LogInfo("创建地图aoi怪物列表时未知怪物类型"+ baseData.monster_sort_id);
                }
            }
            else if (monster.type == 20)    //传送阵
            { 
                var data = DB.TransferDotBaseMap[monster.class_id];
                // Only gates with sort id 5 are kept, and each kept gate also gets a local display
                // object built from its title and resource id.
                if (data.sort_id == 5)   //bossscene的传送阵
                {
                    this.chuansonglist.Add(monster);

                    ItemAppearData cData = new ItemAppearData();
                    cData.nick = data.title;
                    cData.res_id = data.res_id;
                    var tmpObj = PluginMM.obj.model.AddLocalOther(monster, cData);
                }
            }
            else if (monster.type == 4)      //护送NPC
            {
                this.shouhulist.Add(monster);
            }
            else
            {
                // Unknown entries go into no list, so they never spawn and never block
                // AllEnemyKilled.
                Log.LogError("无法处理该aoi类型 " + monster.type + " id:");
                continue;
            }
        }

        // Event scenes with sort id 4 get one fixed minimap mark of sort 27 under a fixed name.
        if (PluginMM.eventscene.sort_id == 4)
        {
            //BOSS 围杀
            var markmap = new PackSmallMap.SmallMapItem()
            {
                aoi_id = 0,
                sort_id = 27,
                x = 114.3f,
                y = 117.6f,
                zhenying_id = 0,
                state = 0
            };
            
            PluginMM.small_map.model.AddNamedLocalItem("192a2c67-f1d1-4a86-8bde-a6cfd569a117", markmap);
        }

        foreach (var monster in monsterlist)
        {
            // Find returns 0 when nothing matches, so a phase not yet in the list is added.
            if (phase_list.Find(x => x == monster.phase_id) == 0)
                phase_list.Add(monster.phase_id);
        }
        
        phase_list.Sort();
        // Queues the first phase so that CreateObjAi spawns it as soon as it starts.
        UpdatePhase();
    }
    /// <summary>
    /// Empties the entry lists, the guard list, the tracking-task table and the phase list, and
    /// clears the spawn flag; the tasks themselves are not stopped here.
    /// </summary>
    public void ClearAoi()
    {
        this.monsterlist.Clear();
        this.bosslist.Clear();

        this.chuansonglist.Clear();
        //护送怪
        this.husonglist.Clear();
        this.shouhulist.Clear();
        tracemonstertask.Clear();
        phase_list.Clear();

        enemyKilled = false;
    }
    /// <summary>
    /// Stops the main task and every tracking task before clearing, so no coroutine keeps reading
    /// lists that ClearAoi has just emptied.
    /// </summary>
    public void EndGame()
    {
        if (m_monstertask != null)
            m_monstertask.Stop();

        foreach (var kv in tracemonstertask)
        {
            kv.Value.Stop();
        }

        ClearAoi();
    }

    //更新阶段控制
    public void UpdatePhase()
    {
        // Takes the minimum phase over both remaining lists; for example monster phases {2, 1, 3}
        // and boss phase {2} give 1, and with both lists empty the phase stays int.MaxValue.
        int index;
        int phase = int.MaxValue;
        for (index = 0; index < monsterlist.Count; index++)
        {
            if (monsterlist[index].phase_id < phase)
                phase = monsterlist[index].phase_id;
        }
        for (index = 0; index < bosslist.Count; index++)
        {
            if (bosslist[index].phase_id < phase)
                phase = bosslist[index].phase_id;
        }
        phase_id = phase;
        // Marks the new phase as pending, so CreateObjAi spawns it on its next pass.
        enemyKilled = true;
    }
    /// <summary>
    /// True only when neither list has an unspawned entry left, which in CreateObjAi means the last
    /// phase has already been spawned.
    /// </summary>
    public bool AllEnemyKilled()
    {
        if (monsterlist.Count != 0)
            return false;

        return bosslist.Count == 0;
    }
    /// <summary>
    /// Returns 2 once every escorted guard has been removed through HuSongObjDead, otherwise 0.
    /// </summary>
    public int GetHusongStatus()
    {
        int ret_state = 0;
        if (husonglist.Count == 0)
            ret_state = 2;
        return ret_state;
    }
    /// <summary>
    /// Restarting reuses the shared Task with a fresh escort coroutine.
    /// </summary>
    public void StartHuSongMapTask()
    {
        if (m_monstertask == null)
        {
            m_monstertask = new Task(true);
        }
        m_monstertask.Start(CreateHuSongObjAi());
    }
    /// <summary>
    /// Escort mode: spawns the guards of one route, moves them point by point, and at each point
    /// spawns the nearby enemies of the matching phase, waiting until they are killed before moving
    /// on.
    /// </summary>
    IEnumerator CreateHuSongObjAi()
    {
        List<SceneAoi> start_list = new List<SceneAoi>();
        List<SceneAoi> end_list = new List<SceneAoi>();
        List<Vector2> oldpath = new List<Vector2>();
        List<Vector2> cur_list = new List<Vector2>();
        List<Vector2> target_list = new List<Vector2>();
        bool useStartList;
        ObjBehaviour monsterobj;
        int index = 0;
        GuardNpcBase cfg;
        GuardNpcAppearData appeardata;
        ObjBehaviour new_monster;

        //找出两条不同的巡逻路线
        foreach (var monster in shouhulist)
        {
            // Stops scanning once two routes are known: oldpath is the first guard's route, and
            // cur_list is the first route that differs from it.
            if (cur_list.Count != 0 && oldpath.Count != 0)
                break;

            var path = new List<Vector2>();
            for (int i = 0; i < monster.patro_ways.Count; i++)
            {
                var point = monster.patro_ways[i] as ArrayList;
                float px = float.Parse(point[0].ToString());
                float py = float.Parse(point[1].ToString());
                path.Add(new Vector2(px, py));
            }

            // Routes are compared point by point with exact float equality by EqualVecList.
            if (oldpath.Count == 0)
                oldpath = path;
            else if (!EqualVecList(path, oldpath))
                cur_list = path;
        }

        //按巡逻路线分组
        foreach (var monster in shouhulist)
        {
            var path = new List<Vector2>();
            for (int i = 0; i < monster.patro_ways.Count; i++)
            {
                var point = monster.patro_ways[i] as ArrayList;
                float px = float.Parse(point[0].ToString());
                float py = float.Parse(point[1].ToString());
                path.Add(new Vector2(px, py));
            }

            // Guards on the first route go to start_list, and every other guard, including any on
            // a third route, goes to end_list.
            if (EqualVecList(path, oldpath))
                start_list.Add(monster);
            else
                end_list.Add(monster);
        }

        //随机选择一条路线
        useStartList = end_list.Count == 0 || UnityEngine.Random.Range(0, 10) % 2 == 0;
        // Random.Range(0, 10) returns 0 to 9, so even values pick the first route 5 times in 10;
        // with no second group the first route is always used.
        var guard_list = useStartList ? start_list : end_list;
        var route = useStartList ? oldpath : cur_list;
        foreach (var monster in guard_list)
        {
            cfg = DB.GuardNpcBaseMap[monster.class_id];
            appeardata = new GuardNpcAppearData();
            appeardata.SetBaseId(monster.class_id);
            new_monster = PluginMM.obj.model.AddLocalGuardNPC(monster.x, monster.y, 0, cfg, null, 0, phase_id, PluginMM.eventscene.myCamp, appeardata);
            husonglist.Add(new_monster);
            // target_list is only assigned when the chosen group has at least one guard, so it
            // stays empty for an empty group.
            target_list = route;
        }

        // Without spawned guards there is nothing to escort, so the coroutine ends before any
        // movement.
        if (husonglist.Count == 0)
        {
            Log.LogError("husong list is empty");
            yield break;
        }

        PluginMM.mainui.PlayEffect("husong_start_effect", 0f);
        yield return 2000;

        monsterobj = husonglist[0];
        // Every guard heads for the same waypoint, and only the first guard's position is checked
        // for arrival.
        for (int i = 0; i < husonglist.Count; i++)
        {
            husonglist[i].GuardNpcMoveToPos(target_list[index]);
        }
        int point_count = target_list.Count;

        // Waypoint index doubles as the phase id of enemies: after reaching point 0 the index
        // becomes 1 and phase-1 enemies spawn; with 3 points, phases 1 and 2 spawn and the loop
        // ends after point 2.
        while (true)
        {
            //判断当前阶段是否完成   检测第一个怪物与终点的距离
            while (husonglist.Count > 0 && GetSquareDistance(husonglist[0].Data.Pos2, target_list[index]) > 1f)
            {
                Log.LogInfo("husong moving");
                yield return 200;
            }
            // If every guard died while moving, the escort ends without sending the finish
            // message.
            yield return 100;
            if (husonglist.Count == 0)
                yield break;
            monsterobj = husonglist[0];

            index++;
            // Reaching the last waypoint leaves the loop and finishes the sub-event.
            if (index == point_count)
                break;

            //护送目标附近的当前阶段怪物
            var monster_list = monsterlist.FindAll(x => x.phase_id == index);
            foreach (var monster in monster_list)
            {
                // Squared distance 100 means only enemies within 10 units of the lead guard spawn;
                // for example an enemy 8 units away gives 64 and spawns, one 11 units away gives
                // 121 and is skipped.
                if (GetSquareDistance(new Vector2(monster.x, monster.y), monsterobj.Data.Pos2) > 100f)
                    continue;

                var myNode = DB.MonsterBaseMap[monster.class_id];
                new_monster = PluginMM.obj.model.AddLocalMonster(monster.x, monster.y, 0, myNode, null, 0, phase_id, PluginMM.eventscene.enemyCamp); //配置怪
                enemylist.Add(new_monster);
                new_monster.Data.sceneaoi_id = monster.id;

                var updata = new PackSmallMap.SmallMapItem()
                {
                    aoi_id = 0,
                    sort_id = 4,
                    x = monster.x,
                    y = monster.y,
                    zhenying_id = 0,
                    state = 0
                };

                var flag = "enemymark_" + monster.id;
                PluginMM.small_map.model.AddNamedLocalItem(flag, updata);
            }

            var boss_list = bosslist.FindAll(x => x.phase_id == index);
            foreach (var boss in boss_list)
            {
                if (GetSquareDistance(new Vector2(boss.x, boss.y), monsterobj.Data.Pos2) > 100f)
                    continue;

                var myNode = DB.MonsterBaseMap[boss.class_id];
                new_monster = PluginMM.obj.model.AddLocalMonster(boss.x, boss.y, 0, myNode, null, 0, phase_id, PluginMM.eventscene.enemyCamp);
                enemylist.Add(new_monster);
                new_monster.Data.sceneaoi_id = boss.id;

                var updata = new PackSmallMap.SmallMapItem()
                {
                    aoi_id = 0,
                    sort_id = 8,
                    x = boss.x,
                    y = boss.y,
                    zhenying_id = 0,
                    state = 0
                };

                var flag = "enemymark_" + boss.id;
                PluginMM.small_map.model.AddNamedLocalItem(flag, updata);
            }

            // Flashes the minimap effect at the next waypoint before the wait for kills.
            PluginMM.mainui.small_map.PlayEffect("difa_hongdian04", "small_map", new Vector3(target_list[index].x, 0, target_list[index].y));
            yield return 2000;
            PluginMM.mainui.small_map.StopEffect("difa_hongdian04");

            //等待追击的敌人全部被击杀
            while (true)
            {
                // HuSongObjDead removes dead enemies from enemylist, so this loop ends once the
                // list is empty or holds only null entries.
                bool all_killed = true;
                for (int i = 0; i < enemylist.Count; i++)
                {
                    if (enemylist[i] != null)
                        all_killed = false;
                }
                if (all_killed)
                    break;
                yield return 200;
            }

            // Only after the waypoint's enemies are gone do the guards move to the next point.
            for (int i = 0; i < husonglist.Count; i++)
            {
                husonglist[i].GuardNpcMoveToPos(target_list[index]);
            }
        }

        yield return 500;
        PluginMM.eventscene.model.SendC2M_EVENT_WANFA_SUB_FINISH(PluginMM.eventwanfa.model.cur_sub_wanfa, TimeUtils.GetServerTimeSec());
    }
    /// <summary>
    /// Guard deaths (type 4) remove the guard from husonglist by aoi id; enemy deaths (type 5)
    /// remove the enemy from enemylist and drop its minimap mark; other types are ignored.
    /// </summary>
    public void HuSongObjDead(ObjBehaviour obj)
    {
        if (obj.Data.aoi_type == 4)   //保护目标被kill
        {
            for (var i = 0; i < husonglist.Count; i++)
            {
                if (husonglist[i].Data.aoi_id == obj.Data.aoi_id)
                {
                    husonglist.RemoveAt(i);
                    break;
                }
            }
            return;
        }
        if (obj.Data.aoi_type != 5)
            return;

        lock (this.enemylist)//追击的小怪被kill
        {
            for (var i = 0; i < enemylist.Count; i++)
            {
                if (enemylist[i].Data.aoi_id == obj.Data.aoi_id)
                {
                    enemylist.RemoveAt(i);
                    break;
                }
            }
        }
        // The mark name uses the scene aoi id set at spawn, matching the name built when the mark
        // was added.
        var flag = "enemymark_" + obj.Data.sceneaoi_id;
        PluginMM.small_map.model.RemoveLocalItem(flag);
    }

    /// <summary>
    /// Runs CreateObjAi on the shared Task; InitMapObject must have run first so that the lists and
    /// the first phase are ready.
    /// </summary>
    public void StartMapTask()
    {
        if (m_monstertask == null)
        {
            m_monstertask = new Task(true);
        }
        m_monstertask.Start(CreateObjAi());
    }
    /// <summary>
    /// Wave mode: spawns each pending phase, then polls every 500 until the phase is dead, then
    /// either finishes or advances to the next phase.
    /// </summary>
    IEnumerator CreateObjAi()
    {
        // The sub-event type comes from the current sub wanfa entry; type 3 is the mode with
        // gates, guards and tracked enemies.
        int subtype = DB.EventWanfaSubList.Find(x => x.id == PluginMM.eventwanfa.model.cur_sub_wanfa).sort_id;
        // In type 3 every guard NPC is spawned first, one per 100 yield.
        if (subtype == 3)
        {
            foreach (var monster in shouhulist)
            {
                var cfg = DB.GuardNpcBaseMap[monster.class_id];
                var appeardata = new GuardNpcAppearData();
                appeardata.SetBaseId(monster.class_id);
                PluginMM.obj.model.AddLocalGuardNPC(monster.x, monster.y, 0, cfg, null, 0, phase_id, PluginMM.eventscene.myCamp, appeardata);
                yield return 100;
            }
        }

        int wave = 0;
        while (true)
        {
            // Task.Call runs EventAddObject to its end before the loop continues, and the flag is
            // cleared there, so each phase spawns once.
            if (enemyKilled)
            {
                yield return Task.Call(EventAddObject(subtype));
                if (subtype == 3)
                {
                    wave++;
                    // The tip shows the wave number counted so far against the number of distinct
                    // monster phases.
                    BaseMM.notice.ShowTip(Lang.GetString("eventscene_wave_tip", new object[] { wave, phase_list.Count }), false, false);
                }
                continue;
            }

            // Once the spawned phase is dead, the event either finishes when both lists are empty
            // or queues the next phase through UpdatePhase.
            if (PluginMM.obj.IsPhaseDead(phase_id, 5))
            {
                if (AllEnemyKilled())
                {
                    PluginMM.eventscene.model.SendC2M_EVENT_WANFA_SUB_FINISH(PluginMM.eventwanfa.model.cur_sub_wanfa, TimeUtils.GetServerTimeSec());
                    yield break;
                }
                UpdatePhase();
            }
            yield return 500;
        }
    }

    /// <summary>
    /// Throws if no tracking task was stored for this scene aoi id; the task is stopped but its
    /// entry stays in the table until ClearAoi.
    /// </summary>
    public void StopTraceMonster(ObjBehaviour monster)
    {
        this.tracemonstertask[monster.Data.sceneaoi_id].Stop();
        var markflag = "enemymark_" + monster.Data.sceneaoi_id;
        PluginMM.small_map.model.RemoveLocalItem(markflag);
    }
    /// <summary>
    /// Spawns every monster and boss of the current phase, removes them from their lists, and
    /// clears the pending flag.
    /// </summary>
    IEnumerator EventAddObject(int subtype)
    {
        List<SceneAoi> local_list = monsterlist.FindAll(x => x.phase_id == phase_id);
        // One gate is drawn per call, so every enemy of the phase spawns at the same gate; type 3
        // needs at least one gate and one guard entry.
        int rand = UnityEngine.Random.Range(0, chuansonglist.Count);
        ObjBehaviour new_monster;
        MonsterBase cfg;
        foreach (var monster in local_list)
        {
            cfg = DB.MonsterBaseMap[monster.class_id];
            if (subtype == 3)  //点击传送阵的时候，怪物出生在传送阵处，移动到护送目标方向
            {
                var gate = chuansonglist[rand];
                var pos = new Vector2(chuansonglist[rand].x, chuansonglist[rand].y);
                // Enemies get a two-point path from the gate to the first guard entry's position.
                var targetpos = new Vector2(shouhulist[0].x, shouhulist[0].y);
                new_monster = PluginMM.obj.model.AddLocalMonster(gate.x, gate.y, 0, cfg, null, 0, phase_id, PluginMM.eventscene.enemyCamp);

                List<Vector2> patrol_path = new List<Vector2>();
                patrol_path.Add(pos);
                patrol_path.Add(targetpos);
                new_monster.SetMonsterMobaPath(patrol_path);
                new_monster.Data.sceneaoi_id = monster.id;

                // Each gate-spawned enemy gets its own task to keep its minimap mark moving, keyed
                // by scene aoi id.
                var task = new Task(true);
                task.Start(TraceShouhuMonster(new_monster, 4));
                tracemonstertask.Add(monster.id, task);
            }
            else
            {
                new_monster = PluginMM.obj.model.AddLocalMonster(monster.x, monster.y, 0, cfg, null, 0, phase_id, PluginMM.eventscene.enemyCamp); //配置怪
            }
        }
        // Removing the spawned entries is what lets UpdatePhase move to a higher phase and
        // AllEnemyKilled eventually return true.
        monsterlist.RemoveAll(x => x.phase_id == phase_id); //清理小怪信息

        List<SceneAoi> boss_list = bosslist.FindAll(x => x.phase_id == phase_id);
        foreach (var boss in boss_list)
        {
            cfg = DB.MonsterBaseMap[boss.class_id];
            if (subtype == 3)
            {
                var gate = chuansonglist[rand];
                var pos = new Vector2(chuansonglist[rand].x, chuansonglist[rand].y);
                var targetpos = new Vector2(shouhulist[0].x, shouhulist[0].y);
                new_monster = PluginMM.obj.model.AddLocalMonster(gate.x, gate.y, 0, cfg, null, 0, phase_id, PluginMM.eventscene.enemyCamp);

                List<Vector2> patrol_path = new List<Vector2>();
                patrol_path.Add(pos);
                patrol_path.Add(targetpos);
                new_monster.SetMonsterMobaPath(patrol_path);

                var task = new Task(true);
                new_monster.Data.sceneaoi_id = boss.id;
                task.Start(TraceShouhuMonster(new_monster, 8));
                tracemonstertask.Add(boss.id, task);
            }
            else
            {
                new_monster = PluginMM.obj.model.AddLocalMonster(boss.x, boss.y, 0, cfg, null, 0, phase_id, PluginMM.eventscene.enemyCamp);
            }
        }
        bosslist.RemoveAll(x => x.phase_id == phase_id);

        // Cleared here rather than in CreateObjAi so that a phase spawns only once per
        // UpdatePhase.
        enemyKilled = false;

        // Only type 3 flashes the chosen gate on the minimap.
        if (subtype != 3)
            yield break;

        PluginMM.mainui.small_map.PlayEffect("difa_hongdian04", "small_map", new Vector3(chuansonglist[rand].x, 0f, chuansonglist[rand].y));
        yield return 2000;
        PluginMM.mainui.small_map.StopEffect("difa_hongdian04");
    }

    /// <summary>
    /// Re-posts the enemy's mark under the same name every 500 with sort type 4 for monsters or 8
    /// for bosses; it only ends when its Task is stopped.
    /// </summary>
    IEnumerator TraceShouhuMonster(ObjBehaviour monster, int sort_type) //在小地图上跟随追杀怪物的位置
    {
        while (true)
        {
            var updata = new PackSmallMap.SmallMapItem()
            {
                aoi_id = 0,
                sort_id = sort_type,
                x = monster.Data.Pos2.x,
                y = monster.Data.Pos2.y,
                zhenying_id = 0,
                state = 0
            };

            var markflag = "enemymark_" + monster.Data.sceneaoi_id;
            PluginMM.small_map.model.AddNamedLocalItem(markflag, updata);
            yield return 500;
        }
    }

    /// <summary>
    /// Converts a list of [x, y] ArrayLists into Vector2 points with Convert.ToSingle.
    /// </summary>
    List<Vector2> getPath(ArrayList path)
    {
        var ret = new List<Vector2>();
        foreach (ArrayList v2 in path)
        {
            ret.Add(new Vector2(Convert.ToSingle(v2[0]), Convert.ToSingle(v2[1])));
        }
        return ret;
    }

    /// <summary>
    /// Squared distance, with no square root; for example (0, 0) and (3, 4) give 25.
    /// </summary>
    float GetSquareDistance(Vector2 a, Vector2 b)
    {
        return (a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y);
    }
    /// <summary>
    /// Lists match only with equal length and the same points in the same order, compared with
    /// exact float equality.
    /// </summary>
    bool EqualVecList(List<Vector2> a, List<Vector2> b)
    {
        if (!(a.Count == b.Count)) return false;
        for (int index = 0; index < a.Count; index++)
        {
            if (!(a[index].x == b[index].x && a[index].y == b[index].y)) return false;
        }

        return true;
    }

}
