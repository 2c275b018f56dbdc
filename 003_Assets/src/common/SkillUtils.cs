/*
 * Helpers for skill display. GetSkillDesc fills computed numbers into a skill's intro text. The
 * goddess methods chain a level into an Effects object, then a Hashtable, then a display string.
 * GetSkillRefinedPosition shifts a UI position sideways on wide screens.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using entity;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// 技能工具
/// </summary>
public static class SkillUtils
{
    /// <summary>
    /// 获取技能描述
    /// </summary>
    /// <param name="info">技能信息</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetSkillDesc(SkillDetail info)
    {
        //动态文本正则
        var r = new Regex(@"\<\<([^<>]+)\>\>");
        //取属性委托
        Func<string, double> GetMemberFun = (name) =>
        {
            // Names in an expression resolve to public properties of SkillDetail. An unknown name
            // yields 0, and the unboxing cast throws unless the property value is a float.
            var p = typeof(SkillDetail).GetProperty(name);
            if (p != null)
            {
                // Going through decimal rounds the float to about seven significant digits, so
                // 0.1f becomes 0.1 rather than 0.100000001490116.
                return Convert.ToDouble((decimal)(float)p.GetValue(info, null));
            }
            else
            {
                return 0;
            }

        };
        //正则替换委托
        MatchEvaluator MatchF = m =>
        {
            string str = m.Groups[1].Value;
            double value = new Eval().DoEval(str, GetMemberFun, EvalUtils.CallFunc);
            // The number is formatted with the current culture, so the decimal separator can
            // differ between devices.
            string str2 = value.ToString();
            return str2;
        };
        // Each <<expr>> span in intro is replaced by its evaluated number, and text outside the
        // markers is kept unchanged.
        return Regex.Replace(info.intro, @"\<\<([^<>]+)\>\>", MatchF);
    }

    /// <summary>
    /// 获取女神属性框字符串
    /// </summary>
    /// <param name="baseinfo">女神技能基础信息</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetGodEffectString(MasterSkill baseinfo, int level)
    {
        Hashtable hs;
        string str;
        // Level 0, or a level above the skill's maximum, shows the fallback text. A negative level
        // passes this check and receives an empty effect.
        if (level != 0 && level <= baseinfo.skill_level)
        {
            hs = GetGoddessEffect(baseinfo, level);
            str = qishiUtils.GetEffectString<Hashtable>(hs, "s1");
        }
        else
        {
            str = Lang.GetString("shouduan2");
        }
        return str;
    }

    /// <summary>
    /// 获取女神战斗属性
    /// </summary>
    /// <param name="baseinfo">女神技能基础信息</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Hashtable GetGoddessEffect(MasterSkill baseinfo, int level)
    {
        Effects effect = GetGoddessAddEffect(baseinfo, level);
        return ConvertUtils.Object2Hashtable(effect, true);
    }

    /// <summary>
    /// 获取女神战斗属性增量
    /// </summary>
    /// <param name="baseinfo">女神技能基础信息</param>
    /// <param name="level">女神技能等级</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Effects GetGoddessAddEffect(MasterSkill baseinfo, int level)
    {
        Effects effect = new Effects();
        // Below level 1 the Effects object is returned with its default values.
        if (level >= 1)
        {
            ConvertUtils.SetPropertyFloat(effect, baseinfo.skill_attr, level);
        }
        return effect;
    }
    /// <summary>
    /// 获取精炼值技能位置
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Vector2 GetSkillRefinedPosition(float x, float y,int isleft=1)
    {
        // Throws if no object with this name is in the scene.
        Vector2 uisize = UnityEngine.GameObject.Find("UguiRefined(Clone)").GetComponent<RectTransform>().sizeDelta;
        Debug.Log("SkillRefined uisize " + uisize.ToString());
        float w = 1f * Screen.width / Screen.height;
        // Only aspect ratios of 1.9 or wider get an offset, and isleft sets its direction.
        // Example: 2340x1080 gives about 2.17, so with a UI width of 1000 and isleft 1, x grows by
        // 90.
        if (w >= 1.9f)
        {
            if (w < 2.1f)
            {
                return new Vector2(x + isleft * uisize.x * 0.065f, y);
            }
            else
            {
                return new Vector2(x + isleft * uisize.x * 0.09f, y);
            }
        }
        else
        {
            return new Vector2(x, y);
        }
      
    }
}
