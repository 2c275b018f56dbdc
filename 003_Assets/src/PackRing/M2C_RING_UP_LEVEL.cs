/*
 * Defines a message class that carries no fields, along with a descriptor that registers it under
 * package "PackRing" by its name and type. GetPBMsgInfo builds the descriptor on its first call.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRing
{
    public class M2C_RING_UP_LEVEL : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_RING_UP_LEVEL()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRing";
                gs_PBMsgInfo.strMsgName = "M2C_RING_UP_LEVEL";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RING_UP_LEVEL);
                // No AddFldInfo calls come first because the message has no fields, so the empty
                // field list is closed immediately.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
            return cPBMessageInfo;
        }
    }
}
