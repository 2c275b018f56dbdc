/*
 * Carries a required byte order_by and a list of integer ids, and lazily builds the descriptor
 * that registers them. order_by is backed by a Nullable<byte> and throws on read until it is set.
 * The list property hands out and stores the same List<int> reference, so a caller that changes
 * the list changes this message. GetPBMsgInfo registers entries numbered 2 and 3, with nothing
 * under 1, then finishes and caches the descriptor.
 */
namespace PackChItemBar
{
    public class C2M_CHITEM_BAR_JINGLIAN : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_JINGLIAN() { }

        
        public byte order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._order_by.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = new System.Nullable<byte>(value);
                return;
            }
        }
        
        public System.Collections.Generic.List<int> cailiao_ch_equip_ids
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a list is assigned, because the constructor creates no list.
                return this._cailiao_ch_equip_ids;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the given reference without copying it; null is accepted.
                this._cailiao_ch_equip_ids = value;
                return;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo info1;
            if (PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo == null)
            {
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46556);
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.C2M_CHITEM_BAR_JINGLIAN);
                // The name argument 17526 is the same one M2C_CHITEM_BAR_JINGLIAN and
                // M2C_CHITEM_BAR_JEWEL_MIXTURE pass for their order_by entries, and each of them
                // also registers it under 2.
                info1 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false);
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.AddFldInfo(info1);
                // This is the only entry in the document that passes true as the third argument,
                // and its type is a List<int> rather than a single value.
                info1 = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46606), true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.AddFldInfo(info1);
                PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.C2M_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<byte> _order_by;
        private System.Collections.Generic.List<int> _cailiao_ch_equip_ids;
    }
}
