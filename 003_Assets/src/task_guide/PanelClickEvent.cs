namespace task_guide
{
    /// <summary>
    /// PanelClick 每步点击时发出的消息 ("id child_index cmd")
    /// </summary>
    delegate void PanelClickEvent(string msg);
}
