using System;

namespace entity
{
    // 内存中敏感数值的混淆：整数按 KEY/UKEY 异或保存，浮点按 SCALE 缩放保存；每次启动随机取键
    public static class DataEncoder
    {
        public static int KEY;
        public static uint UKEY;
        public static float SCALE;

        static DataEncoder()
        {
            Random rnd = new Random();
            KEY = rnd.Next(0x100000, int.MaxValue);
            UKEY = (uint)rnd.Next(0x100000, int.MaxValue);
            // 2 的幂，乘除不丢精度
            SCALE = (float)(1 << rnd.Next(1, 5));
        }
    }
}
