// 计数器号 (counter ids the outdoor task panel reads)
public enum CounterType
{
    jb_star = entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_SHOU,     // 劫镖星级 (the guard counter JiebiaoControl's accept reads)
    jb_count = entity.CounterDefs.COUNTER_BASE_ID_JIEBIAO_GONG,    // 劫镖次数 (the attack counter)
    XC_star = entity.CounterDefs.COUNTER_BASE_ID_LINWEI_TASK_TIMES,     // 林卫任务星级 (the linwei tasks' times counter)
}
