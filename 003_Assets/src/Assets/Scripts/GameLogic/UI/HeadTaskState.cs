/// <summary>
/// NPC 头顶的任务状态
/// </summary>
public enum HeadTaskState
{
    None,
    CanAccept,  // 可接
    InProgress, // 进行中
    Done,       // 可交
    CanDeliver,
    CanNotDeliver,
    Occupy,
    Drop,
}
