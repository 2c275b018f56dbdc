/*
 * Defines a message with two list fields, one of TuJianNewData and one of TuJianJiBanData, and
 * builds its descriptor once on the first request. Building it asks both element types for their
 * descriptors, so those are obtained first. The fields are added in number order, 1 then 2, before
 * the descriptor is finished.
 */
namespace PackTuJianNew
{
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class M2C_TUJIAN_NEW_MAIN : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        private List<TuJianNewData> _tujian_data;

        private List<TuJianJiBanData> _jiban_data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_TUJIAN_NEW_MAIN()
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
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184564);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_TUJIAN_NEW_MAIN);
                // Both flags are true for these list fields, unlike the single-value fields in the
                // other messages. The type passed is the List type, while the nested descriptor is
                // that of the element.
                PBBase.CPBFieldInfo pBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184606), true, true, TuJianNewData.GetPBMsgInfo(), typeof(List<TuJianNewData>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                pBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(184632), true, true, TuJianJiBanData.GetPBMsgInfo(), typeof(List<TuJianJiBanData>), 21, false, false);
                gs_PBMsgInfo.AddFldInfo(pBFieldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<TuJianNewData> tujian_data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This is null until assigned, because the constructor creates neither list.
                return _tujian_data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Keeps the caller's own list, so later changes to that list show through this
                // property.
                _tujian_data = value;
            }
        }

        public List<TuJianJiBanData> jiban_data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _jiban_data;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _jiban_data = value;
            }
        }
    }
}
