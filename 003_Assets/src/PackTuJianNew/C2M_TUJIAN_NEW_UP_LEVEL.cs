/*
 * Defines a message with one integer field, tujian_id, whose descriptor is built lazily; apart
 * from the message-name argument it matches C2M_TUJIAN_NEW_ACTIVE field for field.
 */
namespace PackTuJianNew
{
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class C2M_TUJIAN_NEW_UP_LEVEL : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private int? _tujian_id;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_TUJIAN_NEW_UP_LEVEL()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built once and reused, so field 1 is added to it only on that
            // first call.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184386);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184748);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TUJIAN_NEW_UP_LEVEL);
                // This is a single int field numbered 1, with code 12.
                PBBase.CPBFieldInfo pBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184446), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int tujian_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when read before the setter has run, because
                // _tujian_id stays null until then.
                return _tujian_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tujian_id = value;
            }
        }
    }
}
