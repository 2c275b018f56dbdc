using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 字节数组工具
/// </summary>
public static class ByteUtils
{
    // 读 7 位变长编码的整数 (与 BinaryWriter.Write7BitEncodedInt 相同), offset 移到其后
    public static int Read7BitEncodedInt(byte[] buff, ref int offset)
    {
        int result = 0;
        int shift = 0;
        byte b;
        do
        {
            b = buff[offset++];
            result |= (b & 0x7f) << shift;
            shift += 7;
        } while ((b & 0x80) != 0 && shift < 35);
        return result;
    }

    // 十六进制文本, 日志用
    public static string FormatBytes(byte[] buff)
    {
        if (buff == null)
            return "null";
        StringBuilder sb = new StringBuilder(buff.Length * 3);
        for (int i = 0; i < buff.Length; i++)
        {
            if (i > 0) sb.Append(' ');
            sb.Append(buff[i].ToString("x2"));
        }
        return sb.ToString();
    }

    // UTF8 文本的 MD5, 小写十六进制
    public static string GetMD5(string text)
    {
        using (MD5 md5 = MD5.Create())
        {
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
            StringBuilder sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return sb.ToString();
        }
    }
}
