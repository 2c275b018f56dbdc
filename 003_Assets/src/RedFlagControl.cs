/// <summary>
/// 红点: 数据在 model, 各功能读取后显示自己的红点
/// </summary>
public class RedFlagControl : Control
{
    public RedFlagModel model;
}
