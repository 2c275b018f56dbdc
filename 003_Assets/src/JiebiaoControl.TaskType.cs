// 劫镖任务类型 (C2PKM_JB_TASK_ACCEPT.type; 0 = 无任务; order as the counters JIEBIAO_SHOU, JIEBIAO_GONG)
partial class JiebiaoControl
{
    enum TaskType
    {
        GUARD = 1,      // 守
        ATTTACK = 2,    // 攻
    }
}
