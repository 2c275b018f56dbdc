// Kinds of a linwei task (PackLinwei.linweiTaskBase.task_type). Values not fixed by the code.
public enum LinweiTaskType
{
    TASK_KILL_MONSTERS = 1,     // kill common monsters (and the bomb monster)
    TASK_KILL_BOOS = 2,         // kill the boss
    TASK_GET_ITEM = 3,          // collect items from common monsters
    linwei_500_huati = 4,       // the 500 huati task: no wave tip
}
