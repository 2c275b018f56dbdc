/*
 * Sums stamp attribute bonuses from buffs. AddAttrib finds a public field by the buffer's
 * effect_type name through reflection and adds effect_value to it, so several buffs on the same
 * attribute stack.
 */
using System.Reflection;
using UnityEngine;
using System.Runtime.CompilerServices;

public class StampFightAttrib
{
    public static bool trace = true;
    public float attack;    //印记攻击力 
    public float attack_perc;   //印记攻击力百分比加成
    public float addi_harm;     //印记额外伤害  
    public float addi_harm_value_perc;    //印记额外伤害百分比加成 
    public float critical_hit; //印记暴击强度
    public float critical_hit_perc; //印记暴击强度百分比加成
    public float douzhi;    //印记斗志
    public float douzhi_perc;//印记斗志百分比加成 
    public float luck;  //印记幸运
    public float luck_perc; //印记幸运百分比加成 

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TraceLog(string str, params object[] args)
    {
        Log.LogError(str, args);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAttrib(entity.BufferBase buffer_base)
    {
        // The name match is case-sensitive and only sees public fields, so effect_type must be
        // spelled exactly as a field such as attack_perc.
        FieldInfo info = typeof(StampFightAttrib).GetField(buffer_base.effect_type);
        if (info == null)
        {
            Log.LogError("StampFightAttrib.AddAttrib info == null: type={0}", buffer_base.effect_type, buffer_base.id);
            return;
        }

        // Stacking example: attack at 10 and a buff with effect_value 5 leave attack at 15; the
        // next buff of that type adds on top of 15.
        float value = 0;
        object old_value = info.GetValue(this);
        if (old_value != null)
        {
            value = (float)old_value;
        }

        info.SetValue(this, buffer_base.effect_value + value);
    }
}
