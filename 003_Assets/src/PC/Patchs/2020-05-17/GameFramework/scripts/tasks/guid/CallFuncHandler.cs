namespace task_guide
{
    /// <summary>
    /// PanelClick 的 "func" 步, 返回 false 时下一帧再调
    /// </summary>
    delegate bool CallFuncHandler(PanelClick p, mygui2.UILogic logic, ClickInfo c);
}
