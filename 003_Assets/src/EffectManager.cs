using UnityEngine;

// 特效对象的创建
public static class EffectManager
{
    public enum Pool
    {
        GlobalEffect, // 不属于场景对象的特效
    }

    public static Transform CreateObj(Pool pool, string res_name, out ToolEffect2 eff, bool is_ui)
    {
        GameObject prefab = Resources.Load(res_name) as GameObject;
        GameObject go = prefab != null ? Object.Instantiate(prefab) : new GameObject(res_name);
        eff = go.GetComponent<ToolEffect2>();
        if (eff == null)
            eff = go.AddComponent<ToolEffect2>();
        return go.transform;
    }
}
