/// <summary>
/// 主界面底部菜单项 (MenuBar_Bottom), 值即菜单序号 (GetIndex 返回 (int)type)
/// </summary>
public enum BottomMenuType
{
    None = -1,
    Tollgate,
    WanFa,
    DailyTask,
}
