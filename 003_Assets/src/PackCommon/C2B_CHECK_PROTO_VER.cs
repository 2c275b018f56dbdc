/*
 * Carries one integer, ClientVersion. GetPBMsgInfo builds its schema once, registering field 1
 * before AddFldInfoFinished and caching the result in the static field for every later call.
 */
using PBBase;

namespace PackCommon {
public class C2B_CHECK_PROTO_VER : IPBData
{
    private static CPBMessageInfo gs_PBMsgInfo;

    private int? _ClientVersion;
    public int ClientVersion
    {
        get
        {
            // Reading this before a value is set throws InvalidOperationException, since the
            // nullable has no value.
            return this._ClientVersion.Value;
        }
        set
        {
            this._ClientVersion = (int?)value;
        }
    }

    public C2B_CHECK_PROTO_VER ()
    {
        }

    public static CPBMessageInfo GetPBMsgInfo ()
    {
        if (gs_PBMsgInfo == null)
        {
            gs_PBMsgInfo = new CPBMessageInfo();
            gs_PBMsgInfo.strPkgName = "com.net.packet.common";
            gs_PBMsgInfo.strMsgName = "C2B_CHECK_PROTO_VER";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHECK_PROTO_VER);
            CPBFieldInfo cPBFieldInfo = new CPBFieldInfo(1, "ClientVersion", false, false, null, typeof(int), 12, false, false);
            gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
        return C2B_CHECK_PROTO_VER.gs_PBMsgInfo;
    }
}
}
