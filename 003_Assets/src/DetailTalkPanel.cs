/// <summary>
/// 详细提示的种类
/// </summary>
public class DetailTalkPanel
{
    public enum TalkType
    {
        risky_tips,         // 风险提示
        arrange_bagger,     // 整理背包
    }
}
