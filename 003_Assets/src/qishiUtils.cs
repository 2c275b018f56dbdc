/*
 * Joins the effect lines that EquipUtils.FormatEffectStr builds for a given object into one
 * display string, in three styles: a fixed separator between lines, a prefix before each line, or
 * two lines per row. Every overload returns an empty string for null input and adds nothing after
 * the last line. isAssistOpen combines two PluginMM checks and is true only when both pass.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using entity;

public static class qishiUtils
{
    /// <summary>
    /// 获得效果描述,传入Function等有Effects属性的类
    /// </summary>
    public static string GetEffectString<T>(T effecttable, string separator)
    {
        if (null == effecttable)
            return string.Empty;

        List<string> lstStr = EquipUtils.FormatEffectStr<T>(effecttable, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), false, false, true);
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < lstStr.Count; i++)
        {
            str.Append(lstStr[i]);
            // The separator goes only between items, so lines A, B, C with ", " give "A, B, C".
            if (i + 1 < lstStr.Count)
                str.Append(separator);
        }
        return str.ToString();
    }

    // 一条效果一行
    public static string GetEffectString<T>(T effecttable)
    {
        return GetEffectString<T>(effecttable, "\n");
    }

    public static string GetEffectString<T>(T effecttable, string pre, string separator)
    {
        if (null == effecttable)
            return string.Empty;

        List<string> lstStr = EquipUtils.FormatEffectStr<T>(effecttable, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), false, false, true);
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < lstStr.Count; i++)
        {
            // The prefix is added before every line, the first included, while the separator still
            // goes only between lines.
            str.Append(pre);
            str.Append(lstStr[i]);
            if (i + 1 < lstStr.Count)
                str.Append(separator);
        }
        return str.ToString();
    }

    public static string GetEffectStringBytwo<T>(T effecttable)
    {
        if (null == effecttable)
            return string.Empty;

        List<string> lstStr = EquipUtils.FormatEffectStr<T>(effecttable, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2672), false, false, true);
        StringBuilder str = new StringBuilder();
        for (int i = 0; i < lstStr.Count; i++)
        {
            str.Append(lstStr[i]);
            if (i + 1 < lstStr.Count)
            {
                // Even indices are followed by a full-width comma and odd ones by a newline, so
                // lines A, B, C, D, E print as "A，B", "C，D", "E" on three rows.
                if (0 == i % 2)
                {
                    str.Append("，");
                }
                else
                {
                    str.Append("\n");
                }

            }
        }
        return str.ToString();
    }

    /// <summary>
    /// 提升品阶是否开启
    /// </summary>
    public static bool isAssistOpen()
    {
        bool _temp = false;
        bool _up_quality_open = PluginMM.pet_strong_ctrl.IsOpenPetUpQuality();
        // The quality-upgrade check above has already run on every call, and the result is true
        // only when IsFuncOpen(148) also passes.
        if (PluginMM.func_open.IsFuncOpen(148))
        {
            if (true == _up_quality_open)
            {
                _temp = true;
            }
        }
        return _temp;
    }
}
