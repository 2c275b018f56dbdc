using System.Text;

namespace PackGang
{
    // 协议里的名字以 UTF-8 字节逐字节存成字符串 (每个字符一个字节)，取用时还原
    public static class _MiscData
    {
        public static string UTF8Decode(string raw)
        {
            if (raw == null)
                return null;
            byte[] bytes = new byte[raw.Length];
            for (int i = 0; i < raw.Length; i++)
            {
                if (raw[i] > 0xFF)
                    return raw; // 已是正常文本
                bytes[i] = (byte)raw[i];
            }
            return Encoding.UTF8.GetString(bytes);
        }
    }
}
