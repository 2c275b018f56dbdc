/// <summary>
/// 掉落物品的种类（ItemAppearData.item_type；1、3 掉落时播放掉落动画）
/// </summary>
public static class ITEM_TYPE
{
    public const byte BULLATE = 5; // 补给 // value not fixed by the code
}
