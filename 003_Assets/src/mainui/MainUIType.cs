namespace mainui
{
    /// <summary>
    /// 主界面菜单栏的菜单项个数 (MenuBar_Base.InitMenu)
    /// </summary>
    static class MainUIType
    {
        // MenuBar_Top: TopMenuType 的项数
        public const int TopMenu = 9;
        // MenuBar_Bottom: BottomMenuType 的项数
        public const int BottomMenu = 3;
    }
}
