// 频率检查的键 (named after itself)
partial class ShengYuControl
{
    static class PackDefine
    {
        public const string kShengYuDistCheckFreqKey = "kShengYuDistCheckFreqKey";
    }
}
