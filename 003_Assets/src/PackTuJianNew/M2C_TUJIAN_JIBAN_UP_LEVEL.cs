/*
 * Defines a message whose one field, data, holds a nested TuJianJiBanData. Building this
 * descriptor also fetches the TuJianJiBanData descriptor, so the nested layout is in hand before
 * the field is added.
 */
namespace PackTuJianNew
{
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class M2C_TUJIAN_JIBAN_UP_LEVEL : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private TuJianJiBanData _data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TUJIAN_JIBAN_UP_LEVEL()
        {
            mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184386);
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184902);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TUJIAN_JIBAN_UP_LEVEL);
                // Message-typed fields pass code 21 and the nested descriptor, where the int
                // fields in the other messages pass 12 and null.
                PBBase.CPBFieldInfo pBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17304), false, false, TuJianJiBanData.GetPBMsgInfo(), typeof(TuJianJiBanData), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public TuJianJiBanData data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until data is assigned, since the constructor leaves _data unset.
                return _data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Stores the reference as given, so the object is not copied.
                this._data = value;
            }
        }
    }
}
