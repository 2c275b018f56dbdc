using UnityEngine;

// 在对象下面挂一个预设
public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, string prefab_path)
    {
        GameObject prefab = Resources.Load(prefab_path) as GameObject;
        GameObject go = prefab != null ? (GameObject)Object.Instantiate(prefab) : new GameObject(prefab_path);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.layer = parent.layer;
        }
        return go;
    }
}
