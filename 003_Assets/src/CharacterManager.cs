/*
 * Holds one shared CityTaskInfo and reads the task model again on every access. PrimaryTask asks
 * the model for the current main task. CyclicTask returns the first task of sort 3 whose status is
 * not STATUS_NOT_READY, or null if there is none. BranchTasks returns a new list of all such tasks
 * of sort 2 on each call.
 */
using System.Collections.Generic;
using entity;

// 主角手上的任务: 主线、循环、支线, 以及 NPC 身上给出的城市主路线任务
class CharacterManager
{
    public static readonly CharacterManager Instance = new CharacterManager();

    // 城市主路线任务: 交任务的 NPC、对白、奖励物品与数量
    public class CityTaskInfo
    {
        public int task_id;
        public int npc_base_id;
        public string dialog;
        public int itemid;
        public int quantity;
    }

    public CityTaskInfo CityTask = new CityTaskInfo();

    public CharacterTask PrimaryTask
    {
        get { return PluginMM.task.model.GetCurrentMainTask(); }
    }

    // 循环任务 (task_sort_id 3)
    public CharacterTask CyclicTask
    {
        get
        {
            foreach (var task in PluginMM.task.model.TaskList)
                if (task.task_base.task_sort_id == 3 && task.status != CharacterTask.STATUS_NOT_READY) return task;
            return null;
        }
    }

    // 支线任务 (task_sort_id 2)
    public List<CharacterTask> BranchTasks
    {
        get
        {
            var list = new List<CharacterTask>();
            foreach (var task in PluginMM.task.model.TaskList)
                if (task.task_base.task_sort_id == 2 && task.status != CharacterTask.STATUS_NOT_READY) list.Add(task);
            return list;
        }
    }

    public bool IsCityTask(ObjData data)
    {
        // While CityTask is unset its task_id is 0, so any data whose task_id is 0 counts as a
        // city task.
        return data.task_id == CityTask.task_id;
    }
}
