/*
 * Defines a message type with no fields. GetPBMsgInfo builds its PBBase.CPBMessageInfo once,
 * setting only the package name, message name and type to create. It then calls AddFldInfoFinished
 * with no AddFldInfo before it, and returns that cached object on every later call.
 */
using System.Runtime.CompilerServices;

namespace PackPKServer
{
    public class M2C_SCENE_LEAVE_PK_SERVER : PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SCENE_LEAVE_PK_SERVER()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo == null)
            {
                M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo.strPkgName = "PackPKServer";
                M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo.strMsgName = "M2C_SCENE_LEAVE_PK_SERVER";
                M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SCENE_LEAVE_PK_SERVER);
                M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_SCENE_LEAVE_PK_SERVER.gs_PBMsgInfo;
        }
    }
}
