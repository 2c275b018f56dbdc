namespace scenario
{
    /// <summary>
    /// FilmViewPanel 的显示方式: 全屏黑幕, 上下黑边, 隐藏UI, 全部隐藏
    /// </summary>
    public enum FilmViewType
    {
        Full,
        Edge,
        HideUI,
        HideAll,
    }
}
