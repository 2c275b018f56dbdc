/*
 * Registers the PackGang message C2B_GANG_UPGRADE_LEVEL, which has no fields. GetPBMsgInfo fills
 * in only the package, name and type before AddFldInfoFinished on its first call. It keeps the
 * result in gs_PBMsgInfo and returns that same instance afterwards.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGang
{
    public class C2B_GANG_UPGRADE_LEVEL : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_GANG_UPGRADE_LEVEL()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.strMsgName = "C2B_GANG_UPGRADE_LEVEL";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_UPGRADE_LEVEL);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
