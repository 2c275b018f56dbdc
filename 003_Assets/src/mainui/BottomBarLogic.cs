namespace mainui
{
    using mygui2;

    /// <summary>
    /// 主界面底部条 (MainUIMode.BottomBar), 由 MainUIPanel 以 "BOTTOM_BAR" 加入并按模式显示
    /// </summary>
    internal class BottomBarLogic : UILogic
    {
    }
}
