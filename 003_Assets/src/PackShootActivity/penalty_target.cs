/*
 * Defines a message object holding two optional ints, id and num, plus a lazily built
 * CPBMessageInfo with two int field entries numbered 1 and 2. GetPBMsgInfo fills the shared
 * descriptor on its first call and returns the cached one afterwards.
 */
namespace PackShootActivity
{
    using JLSGUbWRWlHBPFk832;
    using mVjiDBJbRPt2wl7USA;
    using PBBase;
    using System.Runtime.CompilerServices;

    public class penalty_target : IPBData
    {
        /// <summary>
        /// Both backing fields start null, so a fresh instance has neither id nor num set until the
        /// setters run.
        /// </summary>
        private int? _id;
        private int? _num;
        private static CPBMessageInfo gs_PBMsgInfo;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public penalty_target()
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
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(166792);
                gs_PBMsgInfo.tpCreateMsg = typeof(penalty_target);
                // Field 1 passes the same name argument as field 1 of both shoot messages. Field 2
                // uses a name argument of its own.
                CPBFieldInfo item = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13122), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                item = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(item);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._id = new int?(value);
            }
        }

        public int num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading num before it is set throws InvalidOperationException, as reading id
                // does.
                return this._num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._num = new int?(value);
            }
        }
    }
}
