// 计数器号 (counter ids the outdoor task panel reads)
public enum CounterType
{
    jb_star = 1001,     // 劫镖星级 value not fixed by the code
    jb_count = 1002,    // 劫镖次数 value not fixed by the code
    XC_star = 1003,     // 林卫任务星级 value not fixed by the code
}
