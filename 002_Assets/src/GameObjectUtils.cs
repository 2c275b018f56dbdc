using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// GameObject 工具: 取得或添加组件, 挂接, 层, 按掩码清除组件, 光照贴图的对象键, 调试输出
/// </summary>
public static class GameObjectUtils
{
    // ClearByMask 的掩码位: 清除的组件种类
    public const uint MASK_COLLIDER = 1;
    public const uint MASK_LIGHT = 2;
    public const uint MASK_AUDIO = 4;
    public const uint MASK_ANIMATION = 8;

    public static T GetOrCreateComponent<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        if (c == null)
            c = go.AddComponent<T>();
        return c;
    }

    public static void SetParent(GameObject child, GameObject parent, bool keep_local)
    {
        if (child == null) return;
        child.transform.SetParent(parent != null ? parent.transform : null, !keep_local);
    }

    /// <summary>
    /// 设置 go 及其子节点的层; ignore_mask 中的层保持不变
    /// </summary>
    public static void SetLayerRecursively(GameObject go, int layer, uint ignore_mask = 0)
    {
        if (go == null) return;
        if ((ignore_mask & (1u << go.layer)) == 0)
            go.layer = layer;
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
            SetLayerRecursively(t.GetChild(i).gameObject, layer, ignore_mask);
    }

    // go 及子物体中片段名含 clip_name_filter (或与之正则匹配) 的第一个 Animation
    public static Animation FindAnimation(GameObject go, string clip_name_filter)
    {
        foreach (Animation anim in go.GetComponentsInChildren<Animation>(true))
        {
            if (anim.clip == null)
                continue;
            string name = anim.clip.name;
            if (name.Contains(clip_name_filter) || System.Text.RegularExpressions.Regex.IsMatch(name, clip_name_filter))
                return anim;
        }
        return null;
    }

    public static void Destroy(this GameObject go)
    {
        if (go != null)
            Object.Destroy(go);
    }

    // go 及子物体中第一个带动画片段的 Animation
    public static Animation FindAnimWithClip(GameObject go)
    {
        foreach (Animation anim in go.GetComponentsInChildren<Animation>(true))
        {
            if (anim.clip != null)
                return anim;
        }
        return null;
    }

    // go 上的动画回到第一帧 (play: 回到开头后重新播放)
    public static void ResetAnim(GameObject go, bool play)
    {
        Animation anim = FindAnimWithClip(go);
        if (anim == null)
            return;
        anim.Stop();
        AnimationState state = anim[anim.clip.name];
        if (state != null)
            state.time = 0f;
        anim.Sample();
        if (play)
            anim.Play();
    }

    public static GameObject Clone(GameObject go)
    {
        if (go == null) return null;
        var clone = Object.Instantiate(go) as GameObject;
        clone.name = go.name;
        clone.transform.SetParent(go.transform.parent, false);
        return clone;
    }

    public static void DestroyCollider(GameObject go)
    {
        ClearByMask(go, MASK_COLLIDER);
    }

    /// <summary>
    /// 清除 go 及其子节点上 mask 指定种类的组件 (资源模板在使用前去掉不需要的组件)
    /// </summary>
    public static void ClearByMask(GameObject go, uint mask)
    {
        if (go == null || mask == 0) return;
        foreach (var c in go.GetComponentsInChildren<Component>(true))
        {
            if (c == null || c is Transform) continue;
            uint kind = GetKind(c.GetType());
            if ((kind & mask) != 0)
                Object.Destroy(c);
        }
    }

    static uint GetKind(System.Type type)
    {
        for (var t = type; t != null; t = t.BaseType)
        {
            switch (t.Name)
            {
                case "Collider": return MASK_COLLIDER;
                case "Light": return MASK_LIGHT;
                case "AudioSource": return MASK_AUDIO;
                case "Animation": return MASK_ANIMATION;
            }
        }
        return 0;
    }

    /// <summary>
    /// 光照贴图信息的键: 渲染器所属的场景对象 (table 中的 id) 加上从该对象到渲染器的路径, 如 "12/body/mesh"
    /// </summary>
    public static string GetLightmapKey(Renderer mr, Dictionary<Transform, int> table)
    {
        var path = new List<string>();
        for (Transform t = mr.transform; t != null; t = t.parent)
        {
            int id;
            if (table.TryGetValue(t, out id))
            {
                path.Reverse();
                return path.Count > 0 ? id + "/" + string.Join("/", path.ToArray()) : id.ToString();
            }
            path.Add(t.name);
        }
        path.Reverse();
        return "0/" + string.Join("/", path.ToArray());
    }

    /// <summary>
    /// go 到其上 level 层父节点的路径
    /// </summary>
    public static string GetLocation(GameObject go, int level)
    {
        var names = new List<string>();
        for (Transform t = go.transform; t != null && names.Count <= level; t = t.parent)
            names.Insert(0, t.name);
        return string.Join("/", names.ToArray());
    }

    /// <summary>
    /// 屏幕坐标下 layer_mask 层中被射线点中的对象身上的 T 组件 (spos 的 y 向下, 如 ugui_ext.GetPositionYDown)
    /// </summary>
    public static List<T> FindBehaviourByScreenPos<T>(Vector2 spos, int layer_mask) where T : Component
    {
        Camera cam = Camera.main;
        if (cam == null) return null;
        RaycastHit[] hits = Physics.RaycastAll(cam.ScreenPointToRay(new Vector3(spos.x, Screen.height - spos.y, 0)), float.MaxValue, layer_mask);
        List<T> list = new List<T>();
        for (int i = 0; i < hits.Length; i++)
        {
            T c = hits[i].collider != null ? hits[i].collider.GetComponentInParent<T>() : null;
            if (c != null && !list.Contains(c))
                list.Add(c);
        }
        return list;
    }

    public static void DumpTree(Transform t)
    {
        var sb = new StringBuilder();
        DumpNode(sb, t, "");
        Log.LogInfo("DumpTree\n{0}", sb.ToString());
    }

    static void DumpNode(StringBuilder sb, Transform t, string prefix)
    {
        sb.AppendFormat("{0}{1}{2}\n", prefix, t.name, t.gameObject.activeSelf ? "" : " (hidden)");
        for (int i = 0; i < t.childCount; i++)
            DumpNode(sb, t.GetChild(i), prefix + "  ");
    }

    // 调试: 输出 go 下各渲染器用到的材质和贴图
    public static void DumpResource(GameObject go, bool include_inactive)
    {
        if (go == null) return;
        var sb = new StringBuilder();
        foreach (Renderer r in go.GetComponentsInChildren<Renderer>(include_inactive))
        {
            foreach (Material m in r.sharedMaterials)
            {
                if (m == null) continue;
                sb.AppendFormat("{0}: {1} {2}\n", GetLocation(r.gameObject, 8), m.name, m.mainTexture != null ? m.mainTexture.name : "");
            }
        }
        Log.LogInfo("DumpResource {0}\n{1}", go.name, sb.ToString());
    }

    // 调试: 找出 root 下脚本已丢失的组件(残留组件)
    public static void FindMissBehaviour(GameObject root)
    {
        if (root == null) return;
        foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
        {
            foreach (Component c in t.GetComponents<Component>())
            {
                if (c == null)
                    Log.LogError("miss behaviour: {0}", GetLocation(t.gameObject, 8));
            }
        }
    }
}
