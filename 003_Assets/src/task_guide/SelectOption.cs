namespace task_guide
{
    /// <summary>
    /// PanelClick.Select 的选项
    /// </summary>
    enum SelectOption
    {
        None,
        // 先置为未选中再引导选中
        InitUnselectd,
    }
}
