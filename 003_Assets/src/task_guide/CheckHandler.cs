namespace task_guide
{
    /// <summary>
    /// GuideGroup 的检查, 参数为引导是否正在执行
    /// </summary>
    delegate bool CheckHandler(bool is_runing);
}
