using System.Collections.Generic;

// List 辅助函数（越界/空表安全）
public static class ListUtils
{
    // 越界或空表返回默认值
    public static T SafeGet<T>(List<T> list, int idx)
    {
        if (list == null || idx < 0 || idx >= list.Count) return default(T);
        return list[idx];
    }

    public static int SafeGetCount<T>(List<T> list)
    {
        return list == null ? 0 : list.Count;
    }

    // 把 List<object> 转成类型化的列表（先清空 dst）
    public static void ToMyList<T>(this List<object> src, List<T> dst)
    {
        if (dst == null) return;
        dst.Clear();
        if (src == null) return;
        foreach (object o in src)
            if (o is T) dst.Add((T)o);
    }

    public static T GetAndRemoveAt<T>(List<T> list, int idx)
    {
        T ret = list[idx];
        list.RemoveAt(idx);
        return ret;
    }

    // [start, end)
    public static List<T> Slice<T>(List<T> list, int start, int end)
    {
        return list.GetRange(start, end - start);
    }

    public static bool ReplaceFirst<T>(List<T> list, T old_value, T new_value)
    {
        int idx = list.IndexOf(old_value);
        if (idx < 0) return false;
        list[idx] = new_value;
        return true;
    }

    public static void SortAndRemoveDuplicate<T>(List<T> list)
    {
        list.Sort();
        EqualityComparer<T> cmp = EqualityComparer<T>.Default;
        for (int i = list.Count - 1; i > 0; i--)
            if (cmp.Equals(list[i], list[i - 1])) list.RemoveAt(i);
    }
}
