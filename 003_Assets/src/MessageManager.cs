using System.Collections.Generic;

// 对象事件的分发: 按事件登记的处理
public static class MessageManager
{
    public static Dictionary<ObjEvent, System.Action<object[]>> handlers = new Dictionary<ObjEvent, System.Action<object[]>>();

    public static void simple_cast(ObjEvent evt, params object[] args)
    {
        System.Action<object[]> handler;
        if (handlers.TryGetValue(evt, out handler) && handler != null)
            handler(args);
    }
}
