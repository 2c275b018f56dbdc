// 对话用到的常量
static class kDef
{
    // 玄机
    public static class XuanJi
    {
        public const int TaskBaseID = 99003; // value not fixed by the code
    }
}
