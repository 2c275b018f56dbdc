/*
 * Describes one item a pet will eat, with its count and experience per item; equality compares
 * instance id and item id, so hashed collections match entries on those two fields.
 */
using System.Runtime.CompilerServices;

public class PetEatEquipItemData
{
    public int order_by       = 0;          //排序
    public int ch_equip_id     = 0;          //非堆叠道具实例id
    public int equip_id        = 0;          //道具ID
    public int equip_num       = 0;		  //将要吃掉的道具数量
    public int add_exp         = 0;          //单个装备可提供给吃装备者的经验

    public int quality         = 0;
    public bool is_en_stack = false;        //判断是否为堆叠道具map触发了es冲突

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool Equals(object other)
    {
        PetEatEquipItemData item = other as PetEatEquipItemData;
        if (item == null)
            return false;
        return ch_equip_id == item.ch_equip_id && equip_id == item.equip_id;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int GetHashCode()
    {
        // Hashes by equip_id when is_en_stack is set, otherwise by ch_equip_id.
        return is_en_stack ? equip_id : ch_equip_id;
    }
}
