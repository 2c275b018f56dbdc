// 模型和特效的资源名
public static class ModelPath
{
    // 影子特效
    public static string EffectShadowPath()
    {
        return "EffectShadowPath";
    }
}
