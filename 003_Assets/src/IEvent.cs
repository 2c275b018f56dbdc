/// <summary>
/// 插件派发的事件: 事件带的数据
/// </summary>
public interface IEvent
{
    object data { get; }
}
