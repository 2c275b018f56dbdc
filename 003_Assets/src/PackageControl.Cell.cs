// 打开背包并停在某一种物品格上（角色外观面板调用）
partial class PackageControl
{
    public CellType cur_cell_type;

    public void SetPackage(CellType type)
    {
        // Stored first, so it is already set when ShowPackagePanel runs.
        cur_cell_type = type;
        ShowPackagePanel();
    }
}
