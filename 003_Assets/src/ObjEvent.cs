// 对象的事件
public enum ObjEvent
{
    MoveTo,
}
