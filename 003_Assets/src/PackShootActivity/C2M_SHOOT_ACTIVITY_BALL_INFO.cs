/*
 * Defines a field-less message type that carries no data. Its GetPBMsgInfo lazily builds and
 * caches one CPBMessageInfo, passing the same package argument as the other types here together
 * with its own message name.
 */
namespace PackShootActivity
{
    using JLSGUbWRWlHBPFk832;
    using mVjiDBJbRPt2wl7USA;
    using PBBase;
    using System.Runtime.CompilerServices;

    public class C2M_SHOOT_ACTIVITY_BALL_INFO : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SHOOT_ACTIVITY_BALL_INFO()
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
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166824);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOOT_ACTIVITY_BALL_INFO);
                // No field entries are added before this point, so the descriptor ends with an
                // empty field list.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
