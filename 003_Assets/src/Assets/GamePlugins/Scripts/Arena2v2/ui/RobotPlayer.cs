/*
 * Holds one 2v2 participant: its arena detail plus the character and pet objects the obj model
 * creates for it. It revives both after a delay through one reusable Task.
 */
using System.Collections;
using UnityEngine;

public class RobotPlayer
{
    public PackArena.ChArenaDetail  RobotInfo;
    public ObjBehaviour RobotObj;
    public ObjBehaviour petObj;

    Task m_reliveTask;

    public void InitPlayer(PackArena.ChArenaDetail info, Vector3 postion, int camp_id)
    {
        RobotInfo = info;
        PluginMM.obj.model.Add2v2Player(info, postion, camp_id, out RobotObj, out petObj);
    }

    public void Relive(int second, Vector3 pos)
    {
        if (m_reliveTask == null)
        {
            m_reliveTask = new Task(true);
        }
        // A Relive call while the task is still running is ignored, so revivals do not stack.
        if (!m_reliveTask.IsRunning)
        {
            m_reliveTask.Start(RlliveTask(second, pos));
        }
    }

    public void StopTask()
    {
        if (m_reliveTask != null)
        {
            m_reliveTask.Stop();
        }
    }

    IEnumerator RlliveTask(int second, Vector3 pos)
    {
        // Seconds are yielded as milliseconds, so 3 becomes 3000.
        yield return second * 1000;
        PluginMM.obj.DoRelive(RobotObj, RobotObj.Data.max_hp, RobotObj.Data.max_hp_pet_in, RobotObj.Data.max_hp_pet_out, TimeUtils.GetGameTimeMs() + 2000L);
        RobotObj.PlaySetPos(pos.x, pos.z);
        if (petObj != null)
        {
            // The pet revives with zero pet-hp arguments and is placed 2 units off the character's
            // x and z.
            PluginMM.obj.DoRelive(petObj, petObj.Data.max_hp, 0L, 0L, TimeUtils.GetGameTimeMs() + 2000L);
            petObj.PlaySetPos(pos.x - 2f, pos.z - 2f);
        }
    }
}
