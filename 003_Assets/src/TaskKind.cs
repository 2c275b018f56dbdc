// 任务机制类型 (TaskBase.dst_sort_id), 值同 DoMyTaskStep_Check 按 dst_sort_id 的分支
public enum TaskKind
{
    TOLLGATE = 1,  // 关卡
    NPC = 3,       // NPC 对话
    SPECIAL = 4,   // 特殊任务 (special_dst_id)
    KILL = 5,      // 杀怪
    GATHER = 6,    // 采集
    KILLBOSS = 2,  // value not fixed by the code
    SUBMIT = 7,    // value not fixed by the code
}
