namespace task_guide
{
    /// <summary>
    /// PanelClick 取要点击的控件
    /// </summary>
    delegate UnityEngine.GameObject GetCompFunc(PanelClick p, mygui2.UILogic logic, ClickInfo c);
}
