using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 矩形的工具函数 (地图坐标 x, y)
/// </summary>
public static class RectUtils
{
    // 把 rc 裁剪到 border 以内, 裁剪后为空时返回 false
    public static bool ClipRect(ref Rect rc, Rect border)
    {
        float x_min = Mathf.Max(rc.xMin, border.xMin);
        float y_min = Mathf.Max(rc.yMin, border.yMin);
        float x_max = Mathf.Min(rc.xMax, border.xMax);
        float y_max = Mathf.Min(rc.yMax, border.yMax);
        if (x_max <= x_min || y_max <= y_min)
            return false;
        rc = Rect.MinMaxRect(x_min, y_min, x_max, y_max);
        return true;
    }

    // 四边各向外扩 d
    public static Rect Offset(this Rect rc, float d)
    {
        return new Rect(rc.x - d, rc.y - d, rc.width + d * 2f, rc.height + d * 2f);
    }

    // pos 在矩形 from 里的位置, 按比例换算到矩形 to 里
    public static Vector2 ConvertPos(Vector2 pos, Rect from, Rect to)
    {
        float x = from.width != 0f ? (pos.x - from.x) / from.width : 0f;
        float y = from.height != 0f ? (pos.y - from.y) / from.height : 0f;
        return new Vector2(to.x + x * to.width, to.y + y * to.height);
    }

    // pos 是否在从 begin 到 end, 宽为 width 的矩形里 (xz 平面)
    public static bool InRect(Vector3 pos, Vector3 begin, Vector3 end, float width)
    {
        Vector2 dir = new Vector2(end.x - begin.x, end.z - begin.z);
        float len = dir.magnitude;
        if (len <= 0f)
            return false;
        dir /= len;
        Vector2 d = new Vector2(pos.x - begin.x, pos.z - begin.z);
        float along = d.x * dir.x + d.y * dir.y;
        float side = d.x * dir.y - d.y * dir.x;
        return along >= 0f && along <= len && Mathf.Abs(side) <= width * 0.5f;
    }

    // 在 rc 里随机取 count 个相距至少 space 的点, 依次为 x, y
    public static List<float> GetRandomPos(Rect rc, int count, float space)
    {
        var res = new List<float>();
        for (int i = 0; i < count; i++)
        {
            float x = 0f, y = 0f;
            for (int n = 0; n < 20; n++)
            {
                x = Random.Range(rc.xMin, rc.xMax);
                y = Random.Range(rc.yMin, rc.yMax);
                bool ok = true;
                for (int k = 0; k < res.Count && ok; k += 2)
                    ok = (res[k] - x) * (res[k] - x) + (res[k + 1] - y) * (res[k + 1] - y) >= space * space;
                if (ok)
                    break;
            }
            res.Add(x);
            res.Add(y);
        }
        return res;
    }
}
