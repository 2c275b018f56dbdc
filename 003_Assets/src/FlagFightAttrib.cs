/*
 * Stacks buff effects into float fields chosen by name. AddAttrib uses reflection to find the
 * public field whose name equals the buffer's effect_type, then adds effect_value to that field's
 * current value.
 */
using System.Reflection;
using UnityEngine;
using System.Runtime.CompilerServices;

public class FlagFightAttrib
{
    public static bool trace = true;

    public float wenzhang_fc_diff_harm;
    public float wenzhang_reduce_min_harm;
    public float wenzhang_hp_perc_low_add_harm;
    public float wenzhang_add_hp_baoji_harm;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TraceLog(string str, params object[] args)
    {
        Log.LogError(str, args);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddAttrib(entity.BufferBase buffer_base)
    {
        FieldInfo info = typeof(FlagFightAttrib).GetField(buffer_base.effect_type);
        if (info == null)
        {
            Log.LogError("FlagFightAttrib.AddAttrib info == null: type={0}", buffer_base.effect_type, buffer_base.id);
            return;
        }

        // Repeated buffs accumulate: a field at 0.2 given effect_value 0.1 becomes 0.3. An unknown
        // effect_type is logged and leaves every field unchanged.
        float value = 0;
        object old_value = info.GetValue(this);
        if (old_value != null)
        {
            value = (float)old_value;
        }

        info.SetValue(this, buffer_base.effect_value + value);
    }
}
