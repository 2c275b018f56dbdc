namespace task_guide
{
    /// <summary>
    /// 引导选列表项时取要提示的列表项
    /// </summary>
    delegate UnityEngine.GameObject GetListItemHandler(UnityEngine.UI.List list);
}
