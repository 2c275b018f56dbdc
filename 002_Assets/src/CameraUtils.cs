using UnityEngine;

/// <summary>
/// 主摄像机与坐标换算: 世界坐标 -> 屏幕坐标 / 界面矩形内坐标, 把摄像机对准一个对象
/// </summary>
public static class CameraUtils
{
    static Camera _main;

    public static Camera main
    {
        get
        {
            if (_main == null) _main = Camera.main;
            return _main;
        }
    }

    public static void SetMainCamera(Camera cam)
    {
        _main = cam;
    }

    public static Vector2 World2ScreenPos(Vector3 world_pos)
    {
        Camera cam = main;
        if (cam == null) return Vector2.zero;
        Vector3 p = cam.WorldToScreenPoint(world_pos);
        return new Vector2(p.x, p.y);
    }

    /// <summary>
    /// 世界坐标 -> 以 rect 中心为原点的界面坐标 (rect 为铺满屏幕的父控件)
    /// </summary>
    public static Vector2 World2RectPos(Vector3 world_pos, Rect rect)
    {
        Vector2 sp = World2ScreenPos(world_pos);
        float sw = Screen.width > 0 ? Screen.width : 1;
        float sh = Screen.height > 0 ? Screen.height : 1;
        return new Vector2((sp.x / sw - 0.5f) * rect.width, (sp.y / sh - 0.5f) * rect.height);
    }

    // 摄像机正对对象, 距离使对象整体可见
    public static void ViewObject(Camera cam, GameObject target)
    {
        View(cam, target, 0.5f, 1f);
    }

    // 摄像机对准对象的上半身
    public static void ViewUpHalfObject(Camera cam, GameObject target)
    {
        View(cam, target, 0.75f, 0.5f);
    }

    static void View(Camera cam, GameObject target, float center_rate, float size_rate)
    {
        if (cam == null || target == null) return;
        Bounds b = GetBounds(target);
        float height = Mathf.Max(b.size.y * size_rate, 0.1f);
        Vector3 center = new Vector3(b.center.x, b.min.y + b.size.y * center_rate, b.center.z);
        float dist = height * 0.5f / Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        Transform t = cam.transform;
        t.position = center + target.transform.forward * dist;
        t.LookAt(center);
    }

    static Bounds GetBounds(GameObject go)
    {
        var renders = go.GetComponentsInChildren<Renderer>();
        if (renders.Length == 0)
            return new Bounds(go.transform.position + Vector3.up, Vector3.one * 2f);
        Bounds b = renders[0].bounds;
        for (int i = 1; i < renders.Length; i++)
            b.Encapsulate(renders[i].bounds);
        return b;
    }

    // 界面中的摄像机只渲染 RGB, 不写 alpha
    public static void FixColorMask(Camera cam)
    {
        if (cam == null) return;
        cam.clearFlags = CameraClearFlags.SolidColor;
        cam.backgroundColor = new Color(0, 0, 0, 0);
    }
}
