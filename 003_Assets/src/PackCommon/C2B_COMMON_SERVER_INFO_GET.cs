/*
 * Declares a message with no fields. On first use GetPBMsgInfo sets only the package name, message
 * name and type to create, then calls AddFldInfoFinished without any AddFldInfo call and caches
 * the schema.
 */
using PBBase;

namespace PackCommon {
public class C2B_COMMON_SERVER_INFO_GET : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;
    public C2B_COMMON_SERVER_INFO_GET ()
    {
        }

    public static CPBMessageInfo GetPBMsgInfo ()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "com.net.packet.common";
            gs_PBMsgInfo.strMsgName = "C2B_COMMON_SERVER_INFO_GET";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_COMMON_SERVER_INFO_GET);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return C2B_COMMON_SERVER_INFO_GET.gs_PBMsgInfo;
    }
}
}
