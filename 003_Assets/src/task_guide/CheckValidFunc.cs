namespace task_guide
{
    /// <summary>
    /// PanelClick 及其每步的检查 (logic 为面板或其子 logic)
    /// </summary>
    delegate bool CheckValidFunc(PanelClick p, mygui2.UILogic logic);
}
