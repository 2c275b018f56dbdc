/*
 * Registers the PackGang message B2C_GANG_MODIFY_DATA, which carries no fields. GetPBMsgInfo sets
 * the package, name and type, then calls AddFldInfoFinished with no AddFldInfo before it. It
 * caches the result in gs_PBMsgInfo and returns that object on every later call.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackGang
{
    public class B2C_GANG_MODIFY_DATA : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_GANG_MODIFY_DATA()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackGang";
                gs_PBMsgInfo.strMsgName = "B2C_GANG_MODIFY_DATA";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_MODIFY_DATA);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        private static CPBMessageInfo gs_PBMsgInfo;
    }
}
