namespace PackLinwei
{
    // 林维任务类型（base_task.task_type；values not fixed by the code）
    public enum TASK_TYPE
    {
        HONGBAO = 1,         // 红包
        KILL_NPC = 2,        // 杀怪
        DEFENSE_HONGBAO = 3, // 守护红包
    }
}
