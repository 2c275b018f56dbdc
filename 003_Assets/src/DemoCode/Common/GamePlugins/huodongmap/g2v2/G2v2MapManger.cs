/*
 * Builds and runs a two-camp arena map on the client from a list of scene AOI records.
 * InitMapObject sorts the records into home positions, home and tower monsters, buff spawn points
 * and soldier spawn points. initRobot then places robot players at those home positions, so it
 * must run after InitMapObject. StartMapTask runs two looping coroutines: one spawns soldier waves
 * per camp, the other drops scene buffs. StopMapTask halts both loops and every robot's task.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using PackArena;

public class G2v2MapManger
{
    public Vector3 myhome_pos;
    public Vector3 targethome_pos;

    /// <summary>
    /// Buff spawn points filled by InitMapObject; AddOneBuffers places one buff at each point.
    /// </summary>
    private List<SceneAoi> m_bufAoiList = new List<SceneAoi>();
    /// <summary>
    /// Soldier spawn records of monster sort 1; AddOneSoldiers respawns them on every wave.
    /// </summary>
    private List<SceneAoi> m_soilerAoiList= new List<SceneAoi>();

    public ObjBehaviour my_home;
    public ObjBehaviour target_home;

    public List<ObjBehaviour> my_towerList = new List<ObjBehaviour>();
    public List<ObjBehaviour> target_towerList = new List<ObjBehaviour>();

    public List<RobotPlayer> RobotList = new List<RobotPlayer>();

    private Task m_soldierTask;
    private Task m_buffTask;

    private List<SceneAoi> m_aoiList;

    private int[] validBuffarr = new int[0]; // the scene buffs' item ids: values not fixed by the code

    /// <summary>
    /// Clears the spawn and tower lists but not RobotList, my_home or target_home. Any zhenying
    /// other than 1 counts as the target side throughout.
    /// </summary>
    public void InitMapObject(List<SceneAoi> aoiList)
    {
        m_bufAoiList.Clear();
        m_soilerAoiList.Clear();
        my_towerList.Clear();
        target_towerList.Clear();

        m_aoiList = aoiList;
        for (int i = 0; i < aoiList.Count; ++i)
        {
            var aoi = aoiList[i];

            // An aoi of type 20 only records a home position; nothing is spawned for it here.
            if(aoi.type == 20)
            {
                if (aoi.zhenying == 1)
                {
                    myhome_pos = new Vector3(aoi.x, 0, aoi.y);
                }
                else
                {
                    targethome_pos = new Vector3(aoi.x, 0, aoi.y);
                }
            }
            else if(aoi.type == (int)SceneAoiType.saoi_type_buff)
            {
                m_bufAoiList.Add(aoi);
            }
            else if(aoi.type == 5)
            {
                // The monster config from class_id decides what to do: sort 10 is a home object,
                // sort 9 a tower, sort 1 a soldier spawn point; other sorts are ignored.
                var cid = aoi.class_id;
                var monster = DB.MonsterBaseMap[cid];
                if(monster.monster_sort_id == 10)
                {
                    if (aoiList[i].zhenying == 1)
                    {
                        // Both home objects are built the same way except for their direction
                        // argument (180 for camp 1, 1 otherwise). Only the target home gets the
                        // protect effect.
                        my_home = PluginMM.obj.model.AddLocalMonster(aoi.x, aoi.y, 0, monster,null, 180,0,aoi.zhenying);
                        PluginMM.small_map.AddLocalMapItem(my_home.Data.aoi_id, 15);
                    }
                    else
                    {
                        target_home = PluginMM.obj.model.AddLocalMonster(aoi.x, aoi.y, 0, monster, null, 1, 0,aoi.zhenying);
                        PluginMM.small_map.AddLocalMapItem(target_home.Data.aoi_id, 15);
                        target_home.AddMobaTowerProtectEffect(true);
                    }
                }
                else if(monster.monster_sort_id == 9)
                {
                    var item = PluginMM.obj.model.AddLocalMonster(aoi.x, aoi.y, 0, monster, null, (int)aoi.direction, 0,aoi.zhenying);
                    PluginMM.small_map.AddLocalMapItem(item.Data.aoi_id, 15);
                    if (aoi.zhenying == 1)
                    {
                        my_towerList.Add(item);
                    }
                    else {
                        target_towerList.Add(item);
                    }
                }
                else if(monster.monster_sort_id == 1)
                {
                    m_soilerAoiList.Add(aoi);
                }
            }
        }
    }
    /// <summary>
    /// Fills robotinfo in order: target robots first, then own robots. For example,
    /// targetRobotNum=2 and myrobotNum=1 gives robotinfo[0] and [1] to the target side and
    /// robotinfo[2] to this side. Any count below 3 logs an error and leaves RobotList untouched.
    /// </summary>
    public void initRobot(List<ChArenaDetail> robotinfo, int myrobotNum, int targetRobotNum)
    {
        if (robotinfo.Count < 3)
        {
            Log.LogError("玩家对战信息错误!");
            return;
        }

        RobotList.Clear();
        for (int i = 0; i < targetRobotNum; ++i)
        {
            var robot = new RobotPlayer();
            // Target robots spawn at targethome_pos with camp argument 2, small-map icon 4 and a
            // 50 skill success value.
            Vector3 playPos = new Vector3(targethome_pos.x, 0, targethome_pos.z);
            Log.LogInfo("init hongfang player {0}", i);
            robot.InitPlayer(robotinfo[i], playPos, 2);
            PluginMM.small_map.AddLocalMapItem(robot.RobotObj.Data.aoi_id, 4);
            RobotList.Add(robot);
            robot.RobotObj.SkillSuccessPerc = 50;
        }
        for (int i = targetRobotNum; i < myrobotNum + targetRobotNum; ++i) 
        {
            // Own robots spawn 2 units below myhome_pos on z, with camp argument 1, small-map icon
            // 1 and a 100 skill success value.
            Vector3 playPos = new Vector3(myhome_pos.x, 0, myhome_pos.z - 2);
            var robot = new RobotPlayer();
            robot.InitPlayer(robotinfo[i], playPos,1);
            robot.RobotObj.SkillSuccessPerc = 100;
            PluginMM.small_map.AddLocalMapItem(robot.RobotObj.Data.aoi_id, 1);
            RobotList.Add(robot);
        }
    }

    /// <summary>
    /// Tasks are created lazily and started only when not already running, so calling this again
    /// does not start a second copy of either loop.
    /// </summary>
    public void StartMapTask()
    {
        if(m_soldierTask == null)
        {
            m_soldierTask = new Task(true);
        }
        if(m_buffTask == null)
        {
            m_buffTask = new Task(true);
        }
        if(!m_soldierTask.IsRunning)
        {
            m_soldierTask.Start(SolderTask());
        }
        if(!m_buffTask.IsRunning)
        {
            m_buffTask.Start(bufferTask());
        }
    }
    /// <summary>
    /// The Task objects are kept after stopping, so StartMapTask can restart them.
    /// </summary>
    public void StopMapTask()
    {
        if (m_soldierTask != null)
        {
            m_soldierTask.Stop();
        }

        if(m_buffTask != null)
        {
            m_buffTask.Stop();
        }

        for (int i = 0; i < RobotList.Count; ++i)
        {
            RobotList[i].StopTask();
        }
    }

    #region GetRobto Function
    /// <summary>
    /// Linear search by aoi_id that returns the first matching robot, or null if none matches.
    /// </summary>
    public RobotPlayer GetRobto(int aoiid)
    {
        RobotPlayer ret = null;

        for(int i = 0;i < RobotList.Count; ++i)
        {
            if(RobotList[i].RobotObj.Data.aoi_id == aoiid)
            {
                return RobotList[i];
            }
        }

       return ret;
    }

    /// <summary>
    /// Splits robots by comparing their zhenyin with the main role's. GetTargetRobot returns the
    /// complement.
    /// </summary>
    public List<RobotPlayer> GetMyRobot()
    {
        var zhenying = PluginMM.mainRole.GetMainRole().Data.zhenyin;
        var rtn = new List<RobotPlayer>();
        for (var i = 0; i < RobotList.Count; i++)
        {
            if (RobotList[i].RobotObj.Data.zhenyin == zhenying)
            {
                rtn.Add(RobotList[i]);
            }
        }
        return rtn;
    }

    public List<RobotPlayer> GetTargetRobot()
    {
        var zhenying = PluginMM.mainRole.GetMainRole().Data.zhenyin;
        var rtn = new List<RobotPlayer>();
        for (var i = 0; i < RobotList.Count; i++)
        {
            if (RobotList[i].RobotObj.Data.zhenyin != zhenying)
            {
                rtn.Add(RobotList[i]);
            }
        }
        return rtn;
    }
    #endregion

    /// <summary>
    /// Each entry of path must itself be an ArrayList; its first two items are converted to the x
    /// and y of one Vector2 waypoint.
    /// </summary>
    List<Vector2> getPath(System.Collections.ArrayList path)
    {
        var rtn = new List<Vector2>();
        foreach(System.Collections.ArrayList item in path)
        {
            rtn.Add(new Vector2(System.Convert.ToSingle(item[0]),System.Convert.ToSingle(item[1])));
        }
        return rtn;
    }
    #region Task
    /// <summary>
    /// A zhengyin of 0 spawns soldiers for every camp; otherwise only that camp's soldiers spawn.
    /// Each soldier gets its record's patrol path. All spawning happens before the single yield.
    /// </summary>
    System.Collections.IEnumerator AddOneSoldiers(int zhengyin = 0)
    {
        for (var i = 0; i < m_soilerAoiList.Count; i++)
        {
            var aoi = m_soilerAoiList[i];

            if (zhengyin == 0 || aoi.zhenying == zhengyin)
            {
                var cfg = DB.MonsterBaseMap[aoi.class_id];
                ObjBehaviour model = PluginMM.obj.model.AddLocalMonster(aoi.x, aoi.y, 0, cfg,null,0,0,aoi.zhenying);
                model.SetMonsterMobaPath(getPath(aoi.patro_ways));
            }
        }
        yield return null;
    }

    /// <summary>
    /// Endless wave cycle: camp 1 spawns, then a 5000 wait, then camp 2 spawns, then a 20000 wait.
    /// </summary>
    System.Collections.IEnumerator SolderTask()
    {
        while (true)
        {
            yield return Task.Call(AddOneSoldiers(1));
            yield return 5000;
            yield return Task.Call(AddOneSoldiers(2));
            yield return 20000;
        }
    }

    void AddOneBuffers()
    {
        // With an empty buff id array, no broadcast is shown and no buff is placed.
        if (validBuffarr.Length == 0)
        {
            return;
        }
        BaseMM.notice.ShowBroadcast(Lang.GetString("这个地图中的神秘Buff出现了~"), 1);

        for (var i = 0; i < m_bufAoiList.Count; i++)
        {
            var aoi = m_bufAoiList[i];
            // Each spawn point gets an id picked at random from validBuffarr. Range's int upper
            // bound is exclusive, so every index is valid.
            PluginMM.obj.model.AddLocalSceneBuffer(validBuffarr[UnityEngine.Random.Range(0, validBuffarr.Length)], new UnityEngine.Vector3(aoi.x, 0, aoi.y));
        }
    }

    /// <summary>
    /// Registers each buff id as a scene-buff AOI resource, plus three fixed effect prefabs, so the
    /// pack can load them ahead of AddOneBuffers.
    /// </summary>
    public void CollectDepends(SceneResPack pack)
    {
        var validBuffarr = this.validBuffarr;
        for (int i = 0; i < validBuffarr.Length; i++)
        {
            var id = validBuffarr[i];
            pack.AddAoi((int)SceneAoiType.saoi_type_buff, entity.ItemDefs.ITEM_SORT_ID_SCENE_BUFFER, id);
        }

        pack.AddPrefab(PrefabType.SimpleEffect, "buff_len/collect.content");
        pack.AddPrefab(PrefabType.SimpleEffect, "buff_len/buff.content");
        pack.AddPrefab(PrefabType.Attachment, "particle/buffeffect/buffeff_3011.prefab");

    }

    /// <summary>
    /// First buff drop after a 5000 wait, then one every 30000.
    /// </summary>
    System.Collections.IEnumerator bufferTask()
    {
        yield return 5000;
        AddOneBuffers();

        while(true)
        {
            yield return 30000;
            AddOneBuffers();
        }
    }
    #endregion
}
