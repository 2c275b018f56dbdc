// 坐骑协议的字符串资源 (包名、消息名)
namespace PackHorse.Properties
{
    internal class Resources
    {
        internal static string HorseString_0 { get { return "PackHorse"; } }
        internal static string HorseString_1 { get { return "M2C_CH_HORSE_XUNHUA"; } }
        internal static string HorseString_2 { get { return "C2M_CH_HORSE_XUNHUA_RONGHUI"; } }
        internal static string HorseString_3 { get { return "M2C_CH_HORSE_XUNHUA_RONGHUI"; } }
        internal static string HorseString_4 { get { return "C2M_CH_HORSE_SCORETOP_EAT"; } }
        internal static string HorseString_5 { get { return "M2C_CH_HORSE_SCORETOP_EAT"; } }
    }
}
