// 魅力榜/消息列表下次刷新时列表如何滚动
public enum NextScrollType
{
    None,
    Reset,          // 回到顶部
    EnsureVisible,  // 让选中项可见
    Refresh,        // 保持位置刷新
}
