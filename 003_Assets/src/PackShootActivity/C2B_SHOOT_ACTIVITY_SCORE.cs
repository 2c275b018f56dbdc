/*
 * Defines a message object with no fields of its own. GetPBMsgInfo builds its shared
 * CPBMessageInfo once, setting package name, message name and creation type, then returns the
 * cached instance on every later call.
 */
namespace PackShootActivity
{
    using JLSGUbWRWlHBPFk832;
    using mVjiDBJbRPt2wl7USA;
    using PBBase;
    using System.Runtime.CompilerServices;

    public class C2B_SHOOT_ACTIVITY_SCORE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2B_SHOOT_ACTIVITY_SCORE()
        {
            UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166326);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166688);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_SHOOT_ACTIVITY_SCORE);
                // Closes the descriptor with no AddFldInfo call before it, so the registered field
                // list is empty.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
