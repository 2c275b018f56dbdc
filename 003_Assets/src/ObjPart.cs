using System.Collections.Generic;
using UnityEngine;

// 外观的一个部件（身体、武器等）；预加载的动画模型按资源id缓存
public class ObjPart
{
    static Dictionary<int, GameObject> s_cache;

    GameObject _appear;

    public ObjPart(GameObject appear)
    {
        _appear = appear;
    }

    public static void InitCache()
    {
        s_cache = new Dictionary<int, GameObject>();
    }

    public static void AddToCache(int res_id, GameObject go)
    {
        if (go == null)
            return;
        if (s_cache == null)
            InitCache();
        go.SetActive(false);
        s_cache[res_id] = go;
    }

    public GameObject GetAppear()
    {
        return _appear;
    }

    public Animation GetAnimation()
    {
        return _appear != null ? _appear.GetComponentInChildren<Animation>() : null;
    }
}
