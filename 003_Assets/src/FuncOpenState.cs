/// <summary>
/// 功能开放状态 (FuncOpenControl.GetFuncOpenState)
/// </summary>
public enum FuncOpenState
{
    Unknown,
    // 已开放
    Open,
    // 未开放, 图标显示并加锁
    Lock,
    // 不可用, 不显示
    Disabled,
}
