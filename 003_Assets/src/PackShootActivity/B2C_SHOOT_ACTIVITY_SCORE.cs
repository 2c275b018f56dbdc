/*
 * Defines a message object with one optional int, score, and a lazily built CPBMessageInfo that
 * describes it: package name, message name, the type to create, and one int field entry numbered
 * 1. GetPBMsgInfo fills the shared descriptor on its first call and returns the cached instance
 * afterwards. The score property reads and writes a nullable backing field.
 */
namespace PackShootActivity
{
    using JLSGUbWRWlHBPFk832;
    using mVjiDBJbRPt2wl7USA;
    using PBBase;
    using System.Runtime.CompilerServices;

    public class B2C_SHOOT_ACTIVITY_SCORE : IPBData
    {
        /// <summary>
        /// Stays null until the setter runs, because the constructor assigns no field.
        /// </summary>
        private int? _score;
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public B2C_SHOOT_ACTIVITY_SCORE()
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
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166740);
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_SHOOT_ACTIVITY_SCORE);
                CPBFieldInfo item = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15020), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int score
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when score was never set, since .Value on a
                // null int? throws.
                return this._score.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._score = new int?(value);
            }
        }
    }
}
