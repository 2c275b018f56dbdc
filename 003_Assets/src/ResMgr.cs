using UnityEngine;

/// <summary>
/// 资源管理：按名字加载资源
/// </summary>
public class ResMgr
{
    static ResMgr _instance;

    public static ResMgr Instance
    {
        get
        {
            if (_instance == null)
                _instance = new ResMgr();
            return _instance;
        }
    }

    public T Load<T>(string name) where T : Object
    {
        return Resources.Load<T>(name);
    }
}
