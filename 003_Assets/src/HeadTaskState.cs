/// <summary>
/// NPC 头顶的任务状态
/// </summary>
public enum HeadTaskState
{
    None,
    CanAccept,  // 可接
    InProgress, // 进行中
    Done,       // 可交
    Occupy,
    Drop,
    CanDeliver = Done,          // HeadInfo's name of Done
    CanNotDeliver = InProgress, // HeadInfo's name of InProgress
}
