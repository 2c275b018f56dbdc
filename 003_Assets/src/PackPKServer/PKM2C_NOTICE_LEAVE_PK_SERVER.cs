/*
 * Declares an empty message type. Its static GetPBMsgInfo creates the descriptor on the first
 * call, filling in only the package name, message name and creation type. It closes the descriptor
 * with AddFldInfoFinished without adding any fields, and hands back the same cached instance
 * afterwards.
 */
using System.Runtime.CompilerServices;

namespace PackPKServer
{
    public class PKM2C_NOTICE_LEAVE_PK_SERVER : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PKM2C_NOTICE_LEAVE_PK_SERVER()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Once the static field is set, this check skips the build, so every caller gets the
            // same descriptor object.
            if (PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo == null)
            {
                PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo.strPkgName = "PackPKServer";
                PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo.strMsgName = "PKM2C_NOTICE_LEAVE_PK_SERVER";
                PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo.tpCreateMsg = typeof(PKM2C_NOTICE_LEAVE_PK_SERVER);
                PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PKM2C_NOTICE_LEAVE_PK_SERVER.gs_PBMsgInfo;
        }
    }
}
