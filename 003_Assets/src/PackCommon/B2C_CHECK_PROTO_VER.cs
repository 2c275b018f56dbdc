/*
 * Holds one integer, ServerVersion, and builds its message schema lazily. The first GetPBMsgInfo
 * call fills a CPBMessageInfo with the package name, message name, type to create and field 1, and
 * every later call returns that cached instance.
 */
using PBBase;

namespace PackCommon {
public class B2C_CHECK_PROTO_VER : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;

    private int? _ServerVersion;
    public int ServerVersion
    {
        get
        {
            // Reading this before a value is set throws InvalidOperationException, because the
            // backing nullable is empty.
            return this._ServerVersion.Value;
        }
        set
        {
            this._ServerVersion = (int?)value;
        }
    }

    public B2C_CHECK_PROTO_VER ()
    {
        }

    public static CPBMessageInfo GetPBMsgInfo ()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "com.net.packet.common";
            gs_PBMsgInfo.strMsgName = "B2C_CHECK_PROTO_VER";
            gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHECK_PROTO_VER);
            CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "ServerVersion", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return B2C_CHECK_PROTO_VER.gs_PBMsgInfo;
    }
}
}
