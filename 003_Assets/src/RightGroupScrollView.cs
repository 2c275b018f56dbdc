// 右侧分组滚动列表: 列表项点击的事件名 (named after itself)
public class RightGroupScrollView
{
    public const string ListItemClick = "ListItemClick";
}
