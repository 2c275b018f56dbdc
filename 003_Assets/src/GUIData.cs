/// <summary>
/// 界面配置表中用的取值
/// </summary>
public class GUIData
{
    // 表中“是否”字段
    public enum YesOrNoType
    {
        no = 0,
        yes = 1,
    }
}
