/// <summary>
/// 物品: 背包里有没有某物品
/// </summary>
public class ItemControl : Control
{
    public bool IsItemExist(int equip_id)
    {
        // Counts with the second argument false; any count above zero means the item is present.
        return PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false) > 0;
    }
}
