/// <summary>
/// Pairs an equipment item id with a count of that item.
/// </summary>
class PetHuanhuaFHEquipItemData
{
    public int equip_id;
    public int equip_num;
}
