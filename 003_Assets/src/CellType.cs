/// <summary>
/// 背包中物品格的种类（PackageControl.SetPackage）
/// </summary>
public enum CellType
{
    cloth,              // 衣服
    equip_shenbing,     // 神兵
}
