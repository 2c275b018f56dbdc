using System;
using System.Collections.Generic;

// 排序工具
public static class SortUtils
{
    // 插入排序 (稳定: 相等的元素保持原来的先后)
    public static void InsertionSort<T>(IList<T> list, Comparison<T> cmp)
    {
        if (list == null)
            return;
        for (int i = 1; i < list.Count; ++i)
        {
            T item = list[i];
            int j = i - 1;
            while (j >= 0 && cmp(list[j], item) > 0)
            {
                list[j + 1] = list[j];
                --j;
            }
            list[j + 1] = item;
        }
    }
}
