// 背包的跨服数据 (安全锁时间) 和当前选中的格子类型, 角色外观面板读写它们
partial class PackageControl
{
    public DataCross data_cross = new DataCross();
    public CellType cur_cell_type;

    public void SetPackage(CellType type)
    {
        cur_cell_type = type;
    }
}
