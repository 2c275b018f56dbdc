// 特效资源名 (effect resource names: the tree does not hold them, each is named after itself)
public static class EffectPath
{
    public const string money_add = "money_add";
}
