using entity;

// The status / sort names TaskControl compares tasks with.
partial class TaskControl
{
    // CharacterTask.status
    static class StatusType
    {
        public const int NONE = CharacterTask.STATUS_CAN_ACCEPT;    // 可接取
        public const int ACCEPT = CharacterTask.STATUS_INPROGRESS;  // 进行中
        public const int DONE = CharacterTask.STATUS_DONE;          // 已完成, 待交付
    }

    // TaskBase.dst_sort_id (任务机制类型ID)
    enum TaskSortType
    {
        NPC = TaskDefs.DST_SORT_NPC_DIALOG,     // 跟NPC对话
        LIANG_FU_CAI = 11,                      // dress-equipment task; value not fixed by the code, after TaskDefs' DST_SORT_*
    }

    static class DemoTask
    {
        public const int reward_task_id = -1;   // value not fixed by the code: matches no task
    }
}
