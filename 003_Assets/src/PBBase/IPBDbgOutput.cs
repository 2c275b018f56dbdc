namespace PBBase
{
    // 编解码出错时的外部输出 (业务层实现)
    public interface IPBDbgOutput
    {
        void PrintEncodeWarning(CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo, string strErr);
        void PrintDecodeWarning(CPBMessageInfo pMsgInfo, CPBFieldInfo pFldInfo, string strErr);
    }
}
