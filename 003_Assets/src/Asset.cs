// 竞技场界面依赖的资源名 (the tree does not hold them, each is named after itself)
public static class Asset
{
    public const string MainEffect = "MainEffect";
}
