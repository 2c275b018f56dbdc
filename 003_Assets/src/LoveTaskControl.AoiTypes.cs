// 情缘任务里客户端自建对象的 aoi 类型
partial class LoveTaskControl
{
    static class AoiTypes
    {
        public const byte LOCAL_NPC = 102;      // 本地NPC value not fixed by the code
        public const byte LOCAL_PLAYER = 103;   // 本地队友 value not fixed by the code
    }
}
