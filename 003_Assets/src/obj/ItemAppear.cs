namespace obj
{
    /// <summary>
    /// 物品（掉落、展示的装备）的外观
    /// </summary>
    public class ItemAppear : ObjAppear
    {
    }
}
