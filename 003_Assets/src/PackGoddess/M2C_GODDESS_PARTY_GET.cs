/*
 * Describes a message whose only field is a list of goddess_party entries, and holds that list.
 * GetPBMsgInfo builds the shared CPBMessageInfo once. While doing so it calls
 * goddess_party.GetPBMsgInfo(), so the element description exists before this one is finished and
 * cached.
 */
using System.Collections.Generic;

namespace PackGoddess
{
    public class M2C_GODDESS_PARTY_GET : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public M2C_GODDESS_PARTY_GET() { }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (M2C_GODDESS_PARTY_GET.gs_PBMsgInfo == null)
            {
                M2C_GODDESS_PARTY_GET.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_GODDESS_PARTY_GET.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(100430);
                M2C_GODDESS_PARTY_GET.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(102988);
                M2C_GODDESS_PARTY_GET.gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_PARTY_GET);
                // Field 1 is flagged as both collection and list and receives the element type's
                // own message info. The scalar int fields pass false, false and null instead, and
                // message-typed fields pass 21 where int fields pass 12.
                PBBase.CPBFieldInfo tmpFldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(103034), true/*col*/, true/*lst*/, goddess_party.GetPBMsgInfo(), typeof(System.Collections.Generic.List<goddess_party>), 21, false, false);
                M2C_GODDESS_PARTY_GET.gs_PBMsgInfo.AddFldInfo(tmpFldInfo);
                M2C_GODDESS_PARTY_GET.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_GODDESS_PARTY_GET.gs_PBMsgInfo;
        }
        /// <summary>
        /// This field has no initializer, so party stays null until assigned. The getter returns
        /// the stored list itself, so changes made through it affect this message.
        /// </summary>
        private System.Collections.Generic.List<goddess_party> _party;
        public System.Collections.Generic.List<goddess_party> party
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._party;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._party = value;
            }
        }
    }
}
