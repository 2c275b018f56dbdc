namespace PBBase
{
    // 字段数据类型 (CPBFieldInfo.iDataType)，编解码按此分派；值须与属性的 C# 类型一致
    public enum PBMSG_DATATYPE
    {
        PBDT_INT8 = 10,       // sbyte
        PBDT_INT16 = 11,      // short
        PBDT_INT32 = 12,      // int
        PBDT_INT64 = 13,      // long
        PBDT_UINT8 = 14,      // byte
        PBDT_UINT16 = 15,     // ushort
        PBDT_UINT32 = 16,     // uint
        PBDT_BOOL = 17,       // bool
        PBDT_FLOAT = 18,      // float
        PBDT_UINT64 = 19,     // ulong
        PBDT_STRING = 20,     // string
        PBDT_MESSAGE = 21,    // IPBData
        PBDT_COORD = 22,      // float 坐标
        PBDT_FLOAT10 = 23,    // float
        PBDT_FLOAT100 = 24,   // float
        PBDT_FLOAT1000 = 25,  // float
        PBDT_PATH = 26,       // float 路径点
        PBDT_BLOB = 27,       // byte[]
    }
}
