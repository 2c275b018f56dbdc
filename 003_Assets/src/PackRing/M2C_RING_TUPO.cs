/*
 * Defines a message class with no fields and a descriptor that registers it under package
 * "PackRing" by its name and type. GetPBMsgInfo builds the descriptor once and then reuses it.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRing
{
    public class M2C_RING_TUPO : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_RING_TUPO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRing";
                gs_PBMsgInfo.strMsgName = "M2C_RING_TUPO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RING_TUPO);
                // With no fields to register, the field list is closed as soon as the names and
                // type are set.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
            return cPBMessageInfo;
        }
    }
}
