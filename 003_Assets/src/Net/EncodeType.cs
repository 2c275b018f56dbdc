namespace Net
{
    /// <summary>
    /// 包头里的编码类型 (1 字节)
    /// </summary>
    public enum EncodeType : byte
    {
        Binary = 0,     // 原始二进制
        String = 1,     // JSON 字符串
        ProBuf = 2,     // PB 编码
    }
}
