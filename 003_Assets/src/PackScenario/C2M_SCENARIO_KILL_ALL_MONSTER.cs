/*
 * Declares a message type with no payload fields or properties. GetPBMsgInfo lazily builds and
 * caches one descriptor carrying only a package name, a message name and this class as its type.
 */
using System.Runtime.CompilerServices;
using JLSGUbWRWlHBPFk832;
using mVjiDBJbRPt2wl7USA;

namespace PackScenario
{
    public class C2M_SCENARIO_KILL_ALL_MONSTER : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SCENARIO_KILL_ALL_MONSTER()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo pbmiCur;
            bool blnCreateMsg;

            // The first call creates the descriptor; later calls return the cached one.
            blnCreateMsg = gs_PBMsgInfo == null;
            if (blnCreateMsg)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(156154);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(157066);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SCENARIO_KILL_ALL_MONSTER);
                // No AddFldInfo call comes before this, so the descriptor is finished with an
                // empty field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            pbmiCur = gs_PBMsgInfo;
            return pbmiCur;
        }
    }
}
