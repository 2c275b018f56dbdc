/// <summary>
/// 游戏自己的回调委托 (全局命名空间): List.UpdateItems 的子项更新回调, Task.SetLeave 的结束回调等
/// </summary>
public delegate void Action();

public delegate void Action<T>(T arg);

public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
