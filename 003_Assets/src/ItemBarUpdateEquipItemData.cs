/*
 * Carries one equipment entry for an item bar update, identified only by ch_equip_id for equality
 * and hashing.
 */
using entity;
using UnityEngine;
using System.Runtime.CompilerServices;

public class ItemBarUpdateEquipItemData
{
    public int order_by;
    public int ch_equip_id;
    
    public int equip_id;

    public int equip_num;

    public EquipBase base_info;
    public int add_exp;
    public int add_base_exp;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object other)
    {
        ItemBarUpdateEquipItemData data = other as ItemBarUpdateEquipItemData;
        // Null or other types are unequal; differing equip_num, exp or base_info values do not
        // affect equality.
        return data != null && this.ch_equip_id == data.ch_equip_id;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
        return this.ch_equip_id;
    }
}
