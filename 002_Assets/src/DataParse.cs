using System.Globalization;
using UnityEngine;

/// <summary>
/// 解析配置中的文字: 布尔 ("1"/"true"), 用逗号分隔的向量/四元数/颜色 ("1,2,3"); 格式不对时用默认值
/// </summary>
public static class DataParse
{
    public static bool GetBool(string s)
    {
        if (string.IsNullOrEmpty(s)) return false;
        s = s.Trim();
        return s == "1" || s.Equals("true", System.StringComparison.OrdinalIgnoreCase);
    }

    static float[] GetFloats(string s, int count)
    {
        if (string.IsNullOrEmpty(s)) return null;
        string[] arr = s.Trim().Trim('(', ')').Split(',');
        if (arr.Length < count) return null;
        var ret = new float[count];
        for (int i = 0; i < count; i++)
        {
            if (!float.TryParse(arr[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out ret[i]))
                return null;
        }
        return ret;
    }

    public static Vector2 GetVector2(string s)
    {
        var f = GetFloats(s, 2);
        return f != null ? new Vector2(f[0], f[1]) : Vector2.zero;
    }

    public static Vector3 GetVector3(string s, Vector3 def)
    {
        var f = GetFloats(s, 3);
        return f != null ? new Vector3(f[0], f[1], f[2]) : def;
    }

    public static Vector4 GetVector4(string s)
    {
        var f = GetFloats(s, 4);
        return f != null ? new Vector4(f[0], f[1], f[2], f[3]) : Vector4.zero;
    }

    public static Quaternion GetQuaternion(string s)
    {
        var f = GetFloats(s, 4);
        return f != null ? new Quaternion(f[0], f[1], f[2], f[3]) : Quaternion.identity;
    }

    // "r,g,b[,a]", 0~1
    public static Color GetColor(string s)
    {
        var f = GetFloats(s, 3);
        if (f == null) return Color.white;
        var f4 = GetFloats(s, 4);
        return new Color(f[0], f[1], f[2], f4 != null ? f4[3] : 1f);
    }
}
