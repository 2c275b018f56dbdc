/*
 * Runs the staged spawning of an activity scene's monsters and bosses. InitMapObject sorts scene
 * entries into pending monster, boss and transfer lists, places transfer points at once, and picks
 * the lowest phase. The coroutine started by StartMapTask polls a flag; when UpdatePhase sets it,
 * ActTollgateAddObject spawns that phase's entries, removes them from the lists and clears the
 * flag. EndGame stops the task and empties all state.
 */
using entity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 活动场景进程管理，包括活动怪物创建、刷新，以及活动开始结束逻辑
/// </summary>
public class ActTollgateSceneManger
{
    /// <summary>
    /// Monster and boss entries not yet spawned; an entry is removed once its phase is created.
    /// </summary>
    private List<SceneAoi> monsterlist = new List<SceneAoi>();
    private List<SceneAoi> bosslist = new List<SceneAoi>();
    /// <summary>
    /// Transfer points of sort 5, kept until ClearAoi.
    /// </summary>
    private List<SceneAoi> chuansonglist = new List<SceneAoi>();

    /// <summary>
    /// 批量添加怪物的task
    /// </summary>
    Task m_monstertask = null;

    /// <summary>
    /// 活动结束
    /// </summary>
    public void EndGame()
    {
        if (m_monstertask != null)
            m_monstertask.Stop();
        ClearAoi();
    }

    private List<int> phase_list = new List<int>();
    int phase_id;
    public void UpdatePhase()
    {
        // Stays int.MaxValue when both lists are empty, so no pending entry matches that phase.
        // Example: monster phases 3, 1 and 2 plus a boss at phase 2 give phase 1.
        int target_phase = int.MaxValue;

        for (int i = 0; i < monsterlist.Count; ++i)
        {
            int val = monsterlist[i].phase_id;
            if (target_phase > val)
            {
                target_phase = val;
            }
        }
        for (int i = 0; i < bosslist.Count; ++i)
        {
            int val = bosslist[i].phase_id;
            if (target_phase > val)
            {
                target_phase = val;
            }
        }

        phase_id = target_phase;
        // Signals the CreateObjAi loop to spawn the chosen phase on its next pass.
        enemyKilled = true;
    }

    public void ClearAoi()
    {
        monsterlist.Clear();
        bosslist.Clear();
        chuansonglist.Clear();
        enemyKilled = false;
        phase_list.Clear();
    }
    bool enemyKilled = false;
    public bool AllEnemyKilled()
    {
        // Checks only the pending lists, so this is true once every phase has been spawned and
        // removed from them.
        bool kill = true;
        if (monsterlist.Count != 0 || bosslist.Count != 0)
        {
            kill = false;
        }

        return kill;
    }

    public void InitMapObject(List<SceneAoi> aoiList)
    {
        foreach (var x in aoiList)
        {
            if (x.type == 5)
            {
                int class_id = x.class_id;
                MonsterBase mb = DB.MonsterBaseMap[class_id];
                if (mb.monster_sort_id == 1)
                {
                    monsterlist.Add(x);
                }
                else if (mb.monster_sort_id == 2)
                {
                    SceneAoi aoi = x;
                    bosslist.Add(x);
                }
                else
                {
                    // Monsters of any other sort are logged and not tracked.
                    Log.LogInfo("活动怪物类型不正确----------" + mb.monster_sort_id);
                }
            }
            else if (x.type == 20)
            {
                TransferDotBase tdb = DB.TransferDotBaseMap[x.class_id];

                if (tdb.sort_id == 5) //阶位传送
                {
                    chuansonglist.Add(x);
                    ItemAppearData itemdata = new ItemAppearData();
                    itemdata.nick = tdb.title;
                    itemdata.res_id = tdb.res_id;

                    ObjBehaviour ob = PluginMM.obj.model.AddLocalOther(x, itemdata);

                }
            }
            else
            {
                Log.LogError("异常的AOI类型----------" + x.type + "(活动怪物的数据配置不正确)");
                // Returning here skips the remaining entries, the phase list and UpdatePhase, so
                // no phase is selected.
                return;
            }

        }
        for (int i = 0; i < monsterlist.Count; ++i)
        {

            if (phase_list.Find((x) => (x == monsterlist[i].phase_id)) == 0)
                phase_list.Add(monsterlist[i].phase_id);
        }
        phase_list.Sort();

        // Picks the first phase only; later phases need another UpdatePhase call after each spawn.
        UpdatePhase();
    }
    public void StartMapTask()
    {
        if (m_monstertask == null)
            m_monstertask = new Task(true);

        // Reuses one Task across starts; EndGame stops it.
        m_monstertask.Start(CreateObjAi());
    }

    IEnumerator CreateObjAi()
    {
        while (true)
        {
            if (!enemyKilled)
            {
                // Waits between checks while no phase is pending.
                yield return 500;
            }
            else
            {
                // Runs the spawn to completion before polling again.
                yield return Task.Call(ActTollgateAddObject());
            }
        }
    }

    /// <summary>
    /// 所有活动怪物任务处理
    /// </summary>
    IEnumerator ActTollgateAddObject()
    {
        List<SceneAoi> phase_monsters = monsterlist.FindAll((x) => (x.phase_id == phase_id));
        int index = Random.Range(0, chuansonglist.Count);

        foreach (SceneAoi monster in phase_monsters)
        {
            MonsterBase m_monster = DB.MonsterBaseMap[monster.class_id];
            ObjBehaviour monsters = PluginMM.obj.model.AddLocalMonster(monster.x, monster.y, 0, m_monster, null, 0, phase_id, 0);
        }

        //移除已经创建的怪物
        monsterlist.RemoveAll((x) => (x.phase_id == phase_id));

        List<SceneAoi> list = bosslist.FindAll((x) => (x.phase_id == phase_id));

        foreach (SceneAoi boss in list)
        {
            MonsterBase m_monster = DB.MonsterBaseMap[boss.class_id];
            ObjBehaviour monsters = PluginMM.obj.model.AddLocalMonster(boss.x, boss.y, 0, m_monster, null, 0, phase_id, 0);
        }
        bosslist.RemoveAll((x) => (x.phase_id == phase_id));

        // Until UpdatePhase runs again, the loop only keeps waiting.
        enemyKilled = false;
        yield return null;
    }
}
