namespace mygui2
{
    // 飘字图片的名字: 暴击倍数图片为 BAOJI_MULTI_STR + 倍数 (PropChangePanel.PlayImage); the name is its own value
    public static class AlterInterface
    {
        public const string BAOJI_MULTI_STR = "BAOJI_MULTI_STR";
    }
}
