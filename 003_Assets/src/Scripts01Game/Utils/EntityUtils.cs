/*
 * Does arithmetic on attribute objects through reflection, scores fight power, maps stat, quality
 * and profession ids to names and colours, draws random rewards from DB tables, converts
 * TianmoConfig hashtables into reward lists and computes a world-level experience multiplier. Most
 * helpers walk the public fields of T with GetFields and read or write each numeric field as a
 * double, so any class made of plain numeric public fields can be summed, subtracted or scaled by
 * name. CalcEffectsFCForAddiPerc first rewrites the passed object with percentage bonuses from
 * GetRolePercEffectValues and then hands it to CalcFightCapacity. fetchRandReward builds a weight
 * list aligned with its candidates and passes it to RandomIndex. The class keeps no state of its
 * own; it reads role, server and config data through PluginMM, DB and TianmoConfig on every call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using entity;
using PackFriend;
using PackShenbing;
using PackShop;
using PackTianmo;
using PackVip;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stateless static helpers. The reflection methods skip fields whose type is not a value type, so
/// reference members of T are never read or written by the arithmetic helpers.
/// </summary>
static class EntityUtils
{
    // 属性表里不分属性类别的那一项的键 (精炼加成表找不到具体属性时用它); value not fixed by the code
    public static string GetEffectTypeString()
    {
        return "all";
    }

    /// <summary>
    /// Reads each named stat from effects by reflection, divides it by a per-stat weight and sums
    /// the results as a float before truncating to int. Stats are looked up on the runtime type
    /// (effects.GetType()), not on T, so a derived or boxed object is read by its real type. A null
    /// reference returns 0 at once; a value-type T never equals null and goes straight to the sum.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int CalcFightCapacity<T>(int prof, T effects)
    {
        if (effects == null)
            return 0;
        Type p_t = effects.GetType();
        // GetFightValue returns int, so the int divisors (30, 2, 3) use integer division and drop
        // the remainder before the float addition: max_hp 1001 adds 500, not 500.5. The float
        // divisors 0.1f and 0.01f instead multiply the stat by 10 and 100.
        float fight_capacity = GetFightValue(p_t, effects, "") / 30
                               + GetFightValue(p_t, effects, "max_hp") / 2
                               + GetFightValue(p_t, effects, "hp") / 2
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "")
                               + GetFightValue(p_t, effects, "") / 0.1f
                               + GetFightValue(p_t, effects, "") / 0.1f
                               + GetFightValue(p_t, effects, "") / 3
                               + GetFightValue(p_t, effects, "") / 3
                               + GetFightValue(p_t, effects, "") / 0.01f;
        // The cast truncates toward zero, so a total of 1234.9 becomes 1234.
        return (int)fight_capacity;
    }

    //先取字段，没有字段再取属性
    static int GetFightValue(Type p_t, object effects, string name)
    {
        FieldInfo p_f = p_t.GetField(name);
        if (p_f != null)
            return Convert.ToInt32(p_f.GetValue(effects));
        PropertyInfo p_p = p_t.GetProperty(name);
        if (p_p != null)
            return Convert.ToInt32(p_p.GetValue(effects, null));
        return 0;
    }

    /// <summary>
    /// Raises each positive public field of T by the matching percentage from the role's bonus
    /// totals, writes the raised value back into effects, then scores the changed object with
    /// CalcFightCapacity. When T is a reference type the caller's object keeps the raised values
    /// after the call. Example: attack 200 with attack_perc 0.5 in the bonus totals becomes
    /// (int)(200 * 1.5) = 300 before scoring.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int CalcEffectsFCForAddiPerc<T>(int prof, T effects)
    {
        // Built once per call from the current role models, so the bonuses reflect the role's
        // state at the moment of the call.
        Effects p_effect = GetRolePercEffectValues();
        Type p_t1 = typeof(Effects);
        Type effects_type = typeof(T);
        FieldInfo[] fieldinfos = effects_type.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo fd = fieldinfos[i];
            // Every public field of T must convert to int. Zero and negative fields are left as
            // they are and need no percentage lookup.
            int v1 = Convert.ToInt32(fd.GetValue(effects));
            if (v1 > 0)
            {
                double p_value = 0;
                //加成的属性是基础属性
                FieldInfo p_f = p_t1.GetField(GetEffectTypePerc(fd.Name));
                if (p_f != null)
                {
                    p_value = Convert.ToDouble(p_f.GetValue(p_effect));
                    // The product is truncated, not rounded: 333 with a bonus of 0.1 gives 366.3
                    // and is stored as 366.
                    fd.SetValue(effects, (int)(v1 * (1 + p_value)));
                }
                else
                    Log.LogError("获取基础属性的加成百分百值失败：{0}", fd.Name);
            }
        }
        return CalcFightCapacity(prof, effects);
    }

    //获取修炼系统基础属性加成实际效果值
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Effects GetRolePercEffectValues()
    {
        // Starts from the troops effect returned by PluginMM.qishi.model and adds to it every
        // positive percentage entry from the shenbing xilian list. Each entry's effect_type names
        // the Effects field that receives the value.
        Effects effect_value = PluginMM.qishi.model.GetTroopsEffect();
        var l = PluginMM.shenbing.model.GetXiLianEffectAll(1, null);
        // A null list leaves the troops effect unchanged; entries that are not percentage types,
        // or that are zero or negative, are skipped.
        if (l != null)
            foreach (var effect_xilian in l)
            {
                if (IsPercEffectType(effect_xilian.effect_type) && effect_xilian.effect_value > 0)
                    EntityObjSum(ref effect_value, effect_xilian.effect_type, effect_xilian.effect_value);
            }
        return effect_value;
    }

    /// <summary>
    /// Returns the name and value of the first public field of T greater than 0, in the order
    /// GetFields reports them. Example: attack 0, hp 50, max_hp 100 returns ("hp", 50). When the
    /// hit is hp or max_hp, kv2 receives the other one, here ("max_hp", 100), so the two can be
    /// shown as a pair. With no positive field, both results are a pair with an empty key and 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static KeyValuePair<string, double> GetEntityFirstNo0KV<T>(T obj, out KeyValuePair<string, double> kv2)
    {
        KeyValuePair<string, double> p_kvp = new KeyValuePair<string, double>("", 0);
        kv2 = new KeyValuePair<string, double>("", 0);
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            object v1 = p_f.GetValue(obj);
            double cur_v = Convert.ToDouble(v1);
            if (cur_v > 0)
            {
                if (p_f.Name == "hp")
                {
                    // T must declare max_hp when it declares hp, and hp when it declares max_hp;
                    // otherwise p_mhp is null and GetValue throws.
                    FieldInfo p_mhp = p_t.GetField("max_hp");
                    kv2 = new KeyValuePair<string, double>("max_hp",
                        Convert.ToDouble(p_mhp.GetValue(obj)));
                }
                else if (p_f.Name == "max_hp")
                {
                    FieldInfo p_mhp = p_t.GetField("hp");
                    kv2 = new KeyValuePair<string, double>("hp", Convert.ToDouble(p_mhp.GetValue(obj)));
                }

                return new KeyValuePair<string, double>(p_f.Name, cur_v);
            }
        }

        return p_kvp;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static KeyValuePair<string, int> GetEntityFirstNo0KV<T>(T obj)
    {
        KeyValuePair<string, int> kv;
        KeyValuePair<string, double> kv2;
        var kv1 = GetEntityFirstNo0KV(obj, out kv2);
        kv = new KeyValuePair<string, int>(kv1.Key, Convert.ToInt32(kv1.Value));
        return kv;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetEntityFirstNo0VNum<T>(T obj)
    {
        // Counts every positive public field, not just the first, but lets hp and max_hp together
        // add at most 1 through the isMP flag. Example: attack 5, hp 10, max_hp 10 gives 2. No
        // positive field gives 0.
        int vn = 0;
        bool isMP = false;
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        //从上往下,找到第一个非0的field
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            object v1 = p_f.GetValue(obj);
            double cur_v = Convert.ToDouble(v1);
            if (cur_v > 0)
            {
                if (p_f.Name == "hp" || p_f.Name == "max_hp")
                {
                    if(!isMP)
                        vn++;
                    isMP = true;
                }
                else
                    vn++;
            }
        }

        return vn;
    }

    /// <summary>
    /// Returns a new T in which each value-type field holds entity1 minus entity2. The subtraction
    /// is done in double and converted back with Convert.ChangeType, which rounds for integer
    /// fields. Example: attack 10 and 3 gives 7. Neither input is modified.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T EntityObjDec<T>(T entity1, T entity2) where T : new()
    {
        // default(T) is non-null only for value types, so structs start from their zeroed default
        // and classes get a fresh new T(). The same test appears in every method here that builds
        // a T.
        T sum_entity = default(T) != null ? default(T) : new T();
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            Type ft = p_f.FieldType;
            if (ft.IsValueType)
            {
                double v1 = Convert.ToDouble(p_f.GetValue(entity1));
                double v2 = Convert.ToDouble(p_f.GetValue(entity2));
                // Both inputs must be non-null when T is a class, since each field is read from
                // both.
                p_f.SetValue(sum_entity, Convert.ChangeType(v1 - v2, p_f.FieldType));
            }
        }

        return sum_entity;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjDec<T>(ref T entity1, object entity2) where T : new()
    {
        T entity_temp = default(T) != null ? default(T) : new T();
        ConvertUtils.SetProperty(entity_temp, (Hashtable)entity2);
        EntityObjDec(ref entity1, entity_temp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjDec<T>(ref T entity1, T entity2) where T : new()
    {
        // Same per-field subtraction as the returning overload, but the difference is written into
        // entity1 itself.
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            Type ft = p_f.FieldType;
            if (ft.IsValueType)
            {
                double v1 = Convert.ToDouble(p_f.GetValue(entity1));
                double v2 = Convert.ToDouble(p_f.GetValue(entity2));
                p_f.SetValue(entity1, Convert.ChangeType(v1 - v2, p_f.FieldType));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static T EntityObjSum<T>(T entity1, T entity2) where T : new()
    {
        T sum_entity = default(T) != null ? default(T) : new T();
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            Type ft = p_f.FieldType;
            if (ft.IsValueType)
            {
                double v1 = Convert.ToDouble(p_f.GetValue(entity1));
                double v2 = Convert.ToDouble(p_f.GetValue(entity2));
                p_f.SetValue(sum_entity, Convert.ChangeType(v1 + v2, p_f.FieldType));
            }
        }

        return sum_entity;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjSum<T>(ref T entity_total, T entity_tmp) where T : new()
    {
        // In-place sum into entity_total. The Hashtable overload below also uses it.
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            if (p_f.FieldType.IsValueType)
            {
                double v1 = Convert.ToDouble(p_f.GetValue(entity_total));
                double v2 = Convert.ToDouble(p_f.GetValue(entity_tmp));
                p_f.SetValue(entity_total, Convert.ChangeType(v1 + v2, p_f.FieldType));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjSum<T>(ref T entity_total, object entity_tmp) where T : new()
    {
        // entity_tmp must be a Hashtable. Its keys are copied onto a fresh T, and then the T
        // overload adds it into entity_total.
        T entity2_new = default(T) != null ? default(T) : new T();
        ConvertUtils.SetProperty(entity2_new, (Hashtable)entity_tmp);
        EntityObjSum(ref entity_total, entity2_new);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjSum<T>(ref T entity_total, double value) where T : new()
    {
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            Type ft = p_f.FieldType;
            if (ft.IsValueType)
            {
                double v1 = Convert.ToDouble(p_f.GetValue(entity_total));
                p_f.SetValue(entity_total, Convert.ChangeType(v1 > 0 ? v1 + value : v1, p_f.FieldType));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjSum<T>(ref T entity_total, object effect_type, double value) where T : new()
    {
        Type p_t = typeof(T);
        FieldInfo p_f = p_t.GetField((string)effect_type);
        Type ft = p_f.FieldType;
        if (ft.IsValueType)
        {
            double v1 = Convert.ToDouble(p_f.GetValue(entity_total));
            p_f.SetValue(entity_total, Convert.ChangeType(v1 + value, p_f.FieldType));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjPercMulti<T>(ref T entity_total, T entity_perc) where T : new()
    {
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            Type ft = p_f.FieldType;
            if (ft.IsValueType)
            {
                double v1 = Convert.ToDouble(p_f.GetValue(entity_total));
                double v2 = Convert.ToDouble(p_f.GetValue(entity_perc));
                p_f.SetValue(entity_total, Convert.ChangeType(v1 * (1 + v2), p_f.FieldType));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityObjValuesMulti<T>(ref T entity, double multi)
    {
        Type p_t = typeof(T);
        FieldInfo[] fieldinfos = p_t.GetFields();
        for (int i = 0; i < fieldinfos.Length; i++)
        {
            FieldInfo p_f = fieldinfos[i];
            Type ft = p_f.FieldType;
            if (ft.IsValueType)
            {
                double v = Convert.ToDouble(p_f.GetValue(entity));
                p_f.SetValue(entity, Convert.ChangeType(v * multi, p_f.FieldType));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool IsPercEffectType(object effect_type)
    {
        return EquipUtils.IsPercEffectType((string)effect_type);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Effects GetEffectsPercValues(object effects)
    {
        Effects v_clone = new Effects();
        v_clone.addi_harm_perc = ((Effects)effects).addi_harm_perc;
        v_clone.reduce_harm_perc = ((Effects)effects).reduce_harm_perc;
        v_clone.addi_harm_value_perc = ((Effects)effects).addi_harm_value_perc;
        v_clone.max_hp_perc = ((Effects)effects).max_hp_perc;
        v_clone.defence_phy_perc = ((Effects)effects).defence_phy_perc;
        v_clone.defence_magic_perc = ((Effects)effects).defence_magic_perc;
        v_clone.reduce_harm_value_perc = ((Effects)effects).reduce_harm_value_perc;
        v_clone.critical_hit_perc = ((Effects)effects).critical_hit_perc;
        v_clone.douzhi_perc = ((Effects)effects).douzhi_perc;
        v_clone.speed_perc = ((Effects)effects).speed_perc;
        v_clone.parry_perc = ((Effects)effects).parry_perc;
        v_clone.dodge_perc = ((Effects)effects).dodge_perc;
        v_clone.kill_force_perc = ((Effects)effects).kill_force_perc;
        v_clone.luck_perc = ((Effects)effects).luck_perc;
        v_clone.attack_perc = ((Effects)effects).attack_perc;
        return v_clone;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetEffectTypePerc(object effect_type)
    {
        // Maps the fourteen base stat names to their percentage field names. hp and max_hp share
        // max_hp_perc, so both are scaled by the same bonus. A null string or any unlisted name
        // falls to default, and callers then find no matching field.
        string efftype_perc = "";
        switch ((string)effect_type)
        {
            case "hp":
                {
                    efftype_perc = "max_hp_perc";
                    break;
                }
            case "attack":
                {
                    efftype_perc = "attack_perc";
                    break;
                }
            case "defence_phy":
                {
                    efftype_perc = "defence_phy_perc";
                    break;
                }
            case "defence_magic":
                {
                    efftype_perc = "defence_magic_perc";
                    break;
                }
            case "max_hp":
                {
                    efftype_perc = "max_hp_perc";
                    break;
                }
            case "parry":
                {
                    efftype_perc = "parry_perc";
                    break;
                }
            case "dodge":
                {
                    efftype_perc = "dodge_perc";
                    break;
                }
            case "critical_hit":
                {
                    efftype_perc = "critical_hit_perc";
                    break;
                }
            case "douzhi":
                {
                    efftype_perc = "douzhi_perc";
                    break;
                }
            case "speed":
                {
                    efftype_perc = "speed_perc";
                    break;
                }
            case "luck":
                {
                    efftype_perc = "luck_perc";
                    break;
                }
            case "addi_harm_value":
                {
                    efftype_perc = "addi_harm_value_perc";
                    break;
                }
            case "reduce_harm_value":
                {
                    efftype_perc = "reduce_harm_value_perc";
                    break;
                }
            case "kill_force":
                {
                    efftype_perc = "kill_force_perc";
                    break;
                }
            default:
                {
                    efftype_perc = "";
                    break;
                }
        }

        return efftype_perc;
    }

    /// <summary>
    /// Combines GetColorStyleByQuality with TextStyleUtils.GetColor to turn a quality number into a
    /// Color.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    //根据品质的到文字显示颜色
    public static Color GetColorByQuality(int quality)
    {
        return TextStyleUtils.GetColor(GetColorStyleByQuality(quality));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    //根据品质的到文字显示颜色
    public static TextStyleId GetColorStyleByQuality(int quality)
    {
        // Ranges: 0 white, 1–2 red, 3–4 blue, 5–6 purple, 7–8 gold, 9–17 orange. Negative values
        // and 18 or more fall to green. Example: 12 is orange and 18 is green.
        TextStyleId style_id;
        int q = quality;
        switch (q)
        {
            case 1:
                style_id = TextStyleId.COLOR_RED;
                break;
            case 2:
                style_id = TextStyleId.COLOR_RED;
                break;
            case 0:
                style_id = TextStyleId.COLOR_WHITE;
                break;
            case 5:
            case 6:
                style_id = TextStyleId.COLOR_PURPLE;
                break;
            case 7:
            case 8:
                style_id = TextStyleId.COLOR_GOLD;
                break;
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
                style_id = TextStyleId.COLOR_ORANGE;
                break;
            case 3:
            case 4:
                style_id = TextStyleId.COLOR_BLUE;
                break;
            default:
                style_id = TextStyleId.COLOR_GREEN;
                break;
        }

        return style_id;
    }

    //职业名在语言表中的键
    public static string GetProfName(int prof)
    {
        // Example: prof 2 gives "prof_name_2". No range check is made here, unlike
        // GetProfIconName.
        return "prof_name_" + prof;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    //根据职业的到文
    public static string GetProfIconName(int prof)
    {
        // Only professions 1, 2 and 3 have an icon. Any other value is logged and returns an empty
        // name, which callers should be ready for.
        string prof_icon;
        switch (prof)
        {
            case 1:
                prof_icon = "N37_ricon_zhanshi";
                break;
            case 2:
                prof_icon = "N33_ricon_fashi";
                break;
            case 3:
                prof_icon = "N34_ricon_liewei";
                break;
            default:
                Log.LogError("将成功的职业类型不存在，prof = {0}", prof);
                prof_icon = "";
                break;
        }

        return prof_icon;
    }

    #region 随机造型奖励类

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Dictionary<int, EquipItem> getEnRandRewards(int scene_id, int group_id)
    {
        // Collects the equipment a scene offers to the current role's profession, keyed by
        // equip_id. Entries must match both scene_id and group_id and have a positive proba. Their
        // prof must be 0, 10 or the role's own.
        int prof = PluginMM.role.model.role.prof;
        Dictionary<int, EquipItem> dict_rangen = new Dictionary<int, EquipItem>();
        // A scene_id of 0 is replaced by a fixed scene for groups 1–3. Any other group keeps scene
        // 0 for the lookup, and no entry can pass the scene test unless its scene_id is also 0.
        if (scene_id == 0)
        {
            if (group_id == 1)
                scene_id = 9001;
            if (group_id == 2)
                scene_id = 50001;
            if (group_id == 3)
                scene_id = 50002;
        }

        var v_scene_hj = DB.SceneBaseMap[scene_id];
        var v_data = DB.RandRewardPackBaseMap;
        int[] v_reward_ids = v_scene_hj.rand_reward_pack_ids;
        for (int i = 0; i < v_reward_ids.Length; i++)
        {
            var reward_id = v_reward_ids[i];
            var item = v_data[reward_id];

            if ((scene_id == item.scene_id) && (item.proba > 0) && (group_id == item.group_id) &&
                (item.prof == 0 || item.prof == 10 || item.prof == prof))
            {
                EquipItem item_v = new EquipItem();
                item_v.equip_id = item.equip_id;
                item_v.stack_num = item.equip_num;

                // Two entries with the same equip_id do not throw; the later one in
                // rand_reward_pack_ids replaces the earlier.
                dict_rangen[item_v.equip_id] = item_v;
            }
        }

        return dict_rangen;
    }


    /// <summary>
    ///  根据scene_id和group_id从data_around_random数据表中随机筛选出需要的数据
    /// </summary>
    /// <param name="rand_num">品质奖励的个数</param>
    /// <returns>返回抽取到的结果集合</returns>

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static List<RandRewardPackBase> fetchRandReward(int scene_id, int group_id, int rand_num)
    {
        // Unlike getEnRandRewards, the filter also accepts entries whose scene_id is 0. It does
        // not require a positive proba, and it weights candidates by proba_fake. Group 6 also has
        // a fallback scene here.
        int prof = PluginMM.role.model.role.prof;
        var ret = new List<RandRewardPackBase>();
        var proba = new List<int>();
        var arr_final_reward = new List<RandRewardPackBase>();

        if (scene_id == 0)
        {
            if (group_id == 1)
                scene_id = 9001;
            if (group_id == 2)
                scene_id = 50001;
            if (group_id == 3)
                scene_id = 50002;
            if (group_id == 6)
                scene_id = 90011;
        }

        var v_scene_hj = DB.SceneBaseMap[scene_id];
        var v_data = DB.RandRewardPackBaseMap;
        if (v_scene_hj == null)
            Log.LogError("DB.SceneBaseMap Is Null ScendId = {0}", scene_id);

        int[] v_reward_ids = v_scene_hj.rand_reward_pack_ids;
        for (int i = 0; i < v_reward_ids.Length; i++)
        {
            var reward_id = v_reward_ids[i];
            var item = v_data[reward_id];
            if (item == null)
                Log.LogError("DB.data_around_randomMap Is RandRewardID = {0}", reward_id);
            // The scene_id == 0 test only matters when the group had no fallback above, and then
            // it lets every scene's entries of that group through.
            if ((scene_id == 0 || scene_id == item.scene_id || item.scene_id == 0) &&
                (group_id == item.group_id))
            {
                if (item.prof == 0 || item.prof == 10 || item.prof == prof)
                {
                    ret.Add(item);
                    // ret and proba grow together, so weight i always belongs to candidate i;
                    // RandomIndex relies on this alignment.
                    proba.Add(item.proba_fake);
                }
            }
        }
        // Each draw is independent and with replacement, so the same entry can appear more than
        // once, and rand_num of 0 or less returns an empty list. When rand_num is positive, at
        // least one entry must pass the filter, since the drawn index is used directly on ret.
        for (int j = 1; j <= rand_num; j++)
        {
            int v_ret = RandomIndex(proba);
            var ret_item = ret[v_ret];
            arr_final_reward.Add(ret_item);
        }

        return arr_final_reward;
    }

    //根据配置概率随机出一个下标
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int RandomIndex(List<int> arr_proba)
    {
        // Draws a uniform integer from 1 to the total weight (Unity's int Range excludes its upper
        // bound, hence the +1) and returns the first index whose running sum reaches it. Example:
        // weights [3, 0, 7] give a total of 10; draws 1–3 pick index 0 and draws 4–10 pick index
        // 2. A zero weight is never chosen.
        int sum_proba = 0;
        int ql = arr_proba.Count;
        for (int i = 0; i < ql; i++)
        {
            sum_proba += arr_proba[i];
        }

        int cur_value = UnityEngine.Random.Range(1, sum_proba + 1);
        int proba_sum = 0;
        for (int i = 0; i < ql; i++)
        {
            proba_sum += arr_proba[i];
            if (proba_sum >= cur_value)
                return i;
        }

        // Reached when the total weight is 0 and no running sum can reach the draw; index 0 is
        // returned.
        return 0;
    }

    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Dictionary<string, List<EquipItem>> GetTianmoRewards(int child_game_type_id)
    {
        // Turns one entry of TianmoConfig.reward_config into reward lists keyed by label.
        // passRewards keys are used as they stand, currentMosaicStone keys become
        // "mosaicStone_<key>", and mosaicStoneHunShou keys are shifted by 200: "3" becomes "203".
        // Keys of other names are ignored. Dictionary.Add throws if two sections produce the same
        // label, for example a passRewards key "203" next to mosaicStoneHunShou key "3".
        Dictionary<string, List<EquipItem>> rewards = new Dictionary<string, List<EquipItem>>();
        var ht_tianmo = TianmoConfig.reward_config[child_game_type_id] as Hashtable;
        foreach (DictionaryEntry de in ht_tianmo)
        {
            string key = Convert.ToString(de.Key);
            if (key == "passRewards")
            {
                var ht_reward = de.Value as Hashtable;
                foreach (DictionaryEntry lv_de in ht_reward)
                {
                    string lv_key = Convert.ToString(lv_de.Key);
                    var ht_reward_temp = lv_de.Value as Hashtable;
                    var lv_rewards = EquipUtils.EquipsHtArr2EquipItems(ht_reward_temp);
                    rewards.Add(lv_key, lv_rewards);
                }
            }
            else if (key == "defeatReward")
            {
                var p_rs = EquipUtils.EquipsHtArr2EquipItems(de.Value as Hashtable);
                rewards.Add(key, p_rs);
            }
            else if (key == "currentMosaicStone")
            {
                var ht_reward = de.Value as Hashtable;
                foreach (DictionaryEntry lv_de in ht_reward)
                {
                    string lv_key = Convert.ToString(lv_de.Key);
                    var ht_reward_temp = lv_de.Value as Hashtable;
                    var lv_rewards = EquipUtils.EquipsHtArr2EquipItems(ht_reward_temp);
                    rewards.Add(string.Format("mosaicStone_{0}", lv_key), lv_rewards);
                }
            }
            else if (key == "rankingInfo")
            {
                //魂兽虚空幻境的专用排名奖励
                if (PluginMM.func_open.IsFuncOpen(304))
                {
                    var p_rs = EquipUtils.EquipsHtArr2EquipItems(de.Value as Hashtable);
                    rewards.Add("rankingInfo", p_rs);
                }
            }
            else if (key == "mosaicStoneHunShou")
            {
                if (PluginMM.func_open.IsFuncOpen(304))
                {
                    var ht_reward = de.Value as Hashtable;
                    foreach (DictionaryEntry lv_de in ht_reward)
                    {
                        string lv_key = Convert.ToString(lv_de.Key);
                        var ht_reward_temp = lv_de.Value as Hashtable;
                        var lv_rewards = EquipUtils.EquipsHtArr2EquipItems(ht_reward_temp);
                        // int.Parse throws on a key that is not an integer.
                        rewards.Add((200 + int.Parse(lv_key)).ToString(), lv_rewards);
                    }
                }
            }
        }

        return rewards;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Dictionary<string, List<EquipItem>> GetTianmoWarRewards(int child_game_type_id)
    {
        // Same key handling as GetTianmoRewards, but read from
        // TianmoConfig.boss_war_reward_config.
        Dictionary<string, List<EquipItem>> rewards = new Dictionary<string, List<EquipItem>>();
        var ht_tianmo = TianmoConfig.boss_war_reward_config[child_game_type_id] as Hashtable;
        foreach (DictionaryEntry de in ht_tianmo)
        {
            string key = Convert.ToString(de.Key);
            if (key == "passRewards")
            {
                var ht_reward = de.Value as Hashtable;
                foreach (DictionaryEntry lv_de in ht_reward)
                {
                    string lv_key = Convert.ToString(lv_de.Key);
                    var ht_reward_temp = lv_de.Value as Hashtable;
                    var lv_rewards = EquipUtils.EquipsHtArr2EquipItems(ht_reward_temp);
                    rewards.Add(lv_key, lv_rewards);
                }
            }
            else if (key == "defeatReward")
            {
                var p_rs = EquipUtils.EquipsHtArr2EquipItems(de.Value as Hashtable);
                rewards.Add(key, p_rs);
            }
            else if (key == "currentMosaicStone")
            {
                var ht_reward = de.Value as Hashtable;
                foreach (DictionaryEntry lv_de in ht_reward)
                {
                    string lv_key = Convert.ToString(lv_de.Key);
                    var ht_reward_temp = lv_de.Value as Hashtable;
                    var lv_rewards = EquipUtils.EquipsHtArr2EquipItems(ht_reward_temp);
                    rewards.Add(string.Format("mosaicStone_{0}", lv_key), lv_rewards);
                }
            }
            else if (key == "rankingInfo")
            {
                //魂兽虚空幻境的专用排名奖励
                if (PluginMM.func_open.IsFuncOpen(304))
                {
                    var p_rs = EquipUtils.EquipsHtArr2EquipItems(de.Value as Hashtable);
                    rewards.Add("rankingInfo", p_rs);
                }
            }
            else if (key == "mosaicStoneHunShou")
            {
                if (PluginMM.func_open.IsFuncOpen(304))
                {
                    var ht_reward = de.Value as Hashtable;
                    foreach (DictionaryEntry lv_de in ht_reward)
                    {
                        string lv_key = Convert.ToString(lv_de.Key);
                        var ht_reward_temp = lv_de.Value as Hashtable;
                        var lv_rewards = EquipUtils.EquipsHtArr2EquipItems(ht_reward_temp);
                        rewards.Add((200 + int.Parse(lv_key)).ToString(), lv_rewards);
                    }
                }
            }
        }

        return rewards;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    //根据属性名称获取属性变量的值
    public static int GetIntValueByField<T>(T obj, object field)
    {
        // Looks up a field on typeof(T), not on the runtime type. A field of reference type is not
        // read; the lookup then tries a property of the same name and returns 0 if there is none.
        // Double values are rounded to the nearest integer, with ties going to the even one: 7.5
        // gives 8.
        Type p_t = typeof(T);
        FieldInfo p_f = p_t.GetField((string)field);
        if (p_f != null && p_f.FieldType.IsValueType)
        {
            int v = Convert.ToInt32(p_f.GetValue(obj));
            return v;
        }
        else
        {
            PropertyInfo p_p = p_t.GetProperty((string)field);
            if (p_p != null)
            {
                int v = Convert.ToInt32(p_p.GetValue(obj, null));
                return v;
            }

            return 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    //根据属性名称获取属性变量的值
    public static double GetDoubleValueByField<T>(T obj, object field)
    {
        // Same lookup order as GetIntValueByField, but keeps the fraction: 7.5 stays 7.5.
        Type p_t = typeof(T);
        FieldInfo p_f = p_t.GetField((string)field);
        if (p_f != null && p_f.FieldType.IsValueType)
        {
            double v = Convert.ToDouble(p_f.GetValue(obj));
            return v;
        }
        else
        {
            PropertyInfo p_p = p_t.GetProperty((string)field);
            if (p_p != null)
            {
                var v = Convert.ToDouble(p_p.GetValue(obj, null));
                return v;
            }

            return 0;
        }
    }

    //判断属性是否属于基础属性
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static bool isBaseEffectType(object effect_type)
    {
        // True for the fourteen base stat names that GetEffectTypePerc maps. Two other names are
        // decided by the value of the EffectType field they name: one must exceed 200, the other
        // must be positive. Percentage names and any unlisted or null name give false.
        bool isType = false;
        switch ((string)effect_type)
        {
            case "hp":
            {
                isType = true;
                break;
            }
            case "attack":
            {
                isType = true;
                break;
            }
            case "defence_phy":
            {
                isType = true;
                break;
            }
            case "defence_magic":
            {
                isType = true;
                break;
            }
            case "max_hp":
            {
                isType = true;
                break;
            }
            case "parry":
            {
                isType = true;
                break;
            }
            case "dodge":
            {
                isType = true;
                break;
            }
            case "critical_hit":
            {
                isType = true;
                break;
            }
            case "douzhi":
            {
                isType = true;
                break;
            }
            case "speed":
            {
                isType = true;
                break;
            }
            case "luck":
            {
                isType = true;
                break;
            }
            case "addi_harm_value":
            {
                isType = true;
                break;
            }
            case "reduce_harm_value":
            {
                isType = true;
                break;
            }
            case "kill_force":
            {
                isType = true;
                break;
            }
            case "_50002001":
            {
                Type p_t = typeof(EffectType);
                // A missing or reference-typed field yields false rather than throwing.
                FieldInfo p_f = p_t.GetField((string)effect_type);
                if (p_f != null && p_f.FieldType.IsValueType)
                {
                    int v1 = Convert.ToInt32(p_f.GetValue(new EffectType()));
                    if (v1 > 200)
                    {
                        isType = true;
                    }
                    else
                    {
                        isType = false;
                    }
                }
                else
                {
                    isType = false;
                }

                break;
            }
            case "_50002003":
            {
                Type p_t = typeof(EffectType);
                FieldInfo p_f = p_t.GetField((string)effect_type);
                if (p_f != null && p_f.FieldType.IsValueType)
                {
                    int v1 = Convert.ToInt32(p_f.GetValue(new EffectType()));
                    if (v1 > 0)
                    {
                        isType = true;
                    }
                    else
                    {
                        isType = false;
                    }
                }
                else
                {
                    isType = false;
                }

                break;
            }
            case "addi_harm_perc":
            case "reduce_harm_perc":
            default:
            {
                isType = false;
                break;
            }
        }

        return isType;
    }

    #region 格式化奖励显示文本 <C_FFFF00>{0}</>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string ParseField(this object obj, object field_name)
    {
        // Extension method that reads the string field field_name from obj and passes it to
        // StringUtils2.ReplaceBrace. Each key the callback receives is resolved as a field of the
        // same object and rendered with ToString. A missing field, a non-string field or a null
        // string returns "". A key naming no field, or a field holding null, makes the callback
        // throw.
        FieldInfo field = obj.GetType().GetField(field_name as string);
        if (field != null)
        {
            string re = field.GetValue(obj) as string;
            if (re != null)
            {
                Type type = obj.GetType();
                string result = StringUtils2.ReplaceBrace(re, key =>
                {
                    FieldInfo keyf = type.GetField(key);
                    var gestr = keyf.GetValue(obj).ToString();
                    return gestr;
                });

                return result;
            }
        }

        return "";
    }
    #endregion

    /// <summary>
    /// 世界等级经验加成百分比计算
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static double GetWorldLevAddExpPerc()
    {
        // Returns an experience multiplier of 1 + ln(gap), where gap = world level − band offset −
        // own level. The offset is 4, 8, 12, 16 or 20 by own-level band. The bonus needs own level
        // of at least 45, a world level more than 4 above it, and a gap above 1. Example: level 90
        // with world 110 gives gap 110 − 8 − 90 = 12 and about 1 + 2.485 = 3.485. Level 50 with
        // world 55 gives gap 1 and no bonus.
        int world_level_v = PluginMM.server_info.model.server_info_data.world_level;
        int my_level_v = PluginMM.role.model.role.level;
        int add_xs = 0;
        double add_exp = 0;
        if (my_level_v >= 45 && world_level_v - my_level_v > 4)
        {
            if (my_level_v <= 80)
                add_xs = 4;
            else if (my_level_v <= 100)
                add_xs = 8;
            else if (my_level_v <= 120)
                add_xs = 12;
            else if (my_level_v <= 150)
                add_xs = 16;
            else
                add_xs = 20;

            if (world_level_v - add_xs - my_level_v > 1)
            {
                // gap is at least 2 here, so the log is above 0.69 and the lower clamp never
                // applies; the cap of 10 is reached only when gap exceeds about 22026.
                add_exp = Math.Log(world_level_v - add_xs - my_level_v);
                if (add_exp < 0)
                    add_exp = 0;
                else if (add_exp > 10)
                    add_exp = 10;

                return 1 + add_exp;
            }
        }

        return 1;
    }

    /// <summary>
    /// 根据技能table的effect_type 的到 Effects 对应的effect_type
    /// </summary>
    /// <param name="effect_id">效果编号</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetEffectTypeByEffectId(int effect_id)
    {
        // Reverse lookup: reads every value-type field of a fresh EffectType as an int and returns
        // the name of the first field whose value equals effect_id, in the order GetFields reports
        // them. Two fields with the same value return whichever comes first.
        Type p_t = typeof(EffectType);
        EffectType effect = new EffectType();
        FieldInfo[] list = p_t.GetFields();
        for (int i = 0; i < list.Length; i++)
        {
            var obj = list[i];
            bool isValueType = obj.FieldType.IsValueType;
            if (isValueType)
            {
                int curtVal = Convert.ToInt32(obj.GetValue(effect));

                if (curtVal == effect_id)
                {
                    string strVal = obj.Name;
                    return strVal;
                }
            }
        }
        Log.LogError("初始化skill_effect_config数据表中的种族相克效果失败 " + "找不到对应的属性名：" + effect_id);
        //如果未找到对应的，直接返回 ''
        return "";
    }

}
