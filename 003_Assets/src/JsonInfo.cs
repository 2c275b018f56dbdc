// 配置的 json 数据
public class JsonInfo
{
    public LinghunshenTarget linghunshenTarget;

    // 灵魂神的目标动作
    public class LinghunshenTarget
    {
        public string acName;
    }
}
