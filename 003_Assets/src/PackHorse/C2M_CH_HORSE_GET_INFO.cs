/*
 * Describes a message with no fields. GetPBMsgInfo builds its CPBMessageInfo on the first call,
 * setting the package name, the message name and the type to create, and returns that same cached
 * object on every later call.
 */
using PBBase;
using System.Runtime.CompilerServices;

namespace PackHorse
{
    public class C2M_CH_HORSE_GET_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_CH_HORSE_GET_INFO()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(110652);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(111092);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_HORSE_GET_INFO);
                // With no fields to register, the field list is closed right after the names and
                // type are set.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
