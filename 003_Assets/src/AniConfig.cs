// 对象动画的名字
public static class AniConfig
{
    public const string Animation_Show = "Animation_Show";
    public const string Animation_Hide = "Animation_Hide";
    public const string Animation_Jump = "Animation_Jump";
    public const string Animation_Oppose = "Animation_Oppose";
    public const string Animation_EaStart = "Animation_EaStart";
    public const string Animation_EaEnd = "Animation_EaEnd";
}
