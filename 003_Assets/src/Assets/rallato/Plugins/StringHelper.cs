// 字节与字符串互转
public static class StringHelper
{
    public static string ASCIIBytesToString(byte[] bytes)
    {
        if (bytes == null)
            return null;
        return System.Text.Encoding.ASCII.GetString(bytes);
    }
}
