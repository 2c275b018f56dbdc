using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 数组的工具函数: 越界时返回默认值
/// </summary>
public static class ArrayUtils
{
    public static bool Contains<T>(T[] arr, T item)
    {
        return arr != null && Array.IndexOf(arr, item) >= 0;
    }

    public static bool Contains<T>(T[] arr, Predicate<T> match)
    {
        return arr != null && Array.Exists(arr, match);
    }

    public static T SafeGet<T>(T[] arr, int index, T def = default(T))
    {
        if (arr == null || index < 0 || index >= arr.Length)
            return def;
        return arr[index];
    }

    public static T SafeGet<T>(ArrayList arr, int index, T def = default(T))
    {
        if (arr == null || index < 0 || index >= arr.Count || !(arr[index] is T))
            return def;
        return (T)arr[index];
    }

    // 取出后转换成 T2 (如字符串转数字)
    public static T2 SafeGet2<T1, T2>(T1[] arr, int index, T2 def = default(T2))
    {
        if (arr == null || index < 0 || index >= arr.Length || arr[index] == null)
            return def;
        try
        {
            return (T2)Convert.ChangeType(arr[index], typeof(T2));
        }
        catch (Exception)
        {
            return def;
        }
    }

    public static T GetRandom<T>(T[] arr)
    {
        if (arr == null || arr.Length == 0)
            return default(T);
        return arr[UnityEngine.Random.Range(0, arr.Length)];
    }

    public static int GetAvg(List<int> list)
    {
        if (list == null || list.Count == 0)
            return 0;
        long sum = 0;
        foreach (int v in list)
            sum += v;
        return (int)(sum / list.Count);
    }
}
