/*
 * Holds two required integer ids for an upgrade request and builds the static descriptor that
 * lists them. The public properties are plain int but are backed by Nullable<int>, so a field
 * counts as set only after its setter runs. GetPBMsgInfo creates the descriptor once, adds entry 1
 * and then entry 2, finishes it and caches it in gs_PBMsgInfo.
 */
namespace PackChItemBar
{
    public class C2M_CHITEM_BAR_AVATAR_UPGRADE : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_AVATAR_UPGRADE() { }

        
        public int cailiao_ch_equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading .Value on an unset Nullable throws InvalidOperationException, so
                // cailiao_ch_equip_id must be set before it is read.
                return this._cailiao_ch_equip_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Wraps the int so the backing field becomes non-null; this property offers no way
                // to clear it again.
                this._cailiao_ch_equip_id = new System.Nullable<int>(value);
                return;
            }
        }
        
        public int cailiao_equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Same rule as the other id: reading it before it is set throws.
                return this._cailiao_equip_id.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cailiao_equip_id = new System.Nullable<int>(value);
                return;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo info1;
            if (PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo == null)
            {
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46894);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE);
                // Unlike the C2M_CHITEM_BAR_AVATAR_ADD_PROBA entries, the fourth argument is false
                // here, which matches the plain int properties of this class.
                info1 = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46956), false, false, null, typeof(int), 12, false, false);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.AddFldInfo(info1);
                info1 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46998), false, false, null, typeof(int), 12, false, false);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.AddFldInfo(info1);
                // Closes the field list after both entries have been added.
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.C2M_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _cailiao_ch_equip_id;
        private System.Nullable<int> _cailiao_equip_id;
    }
}
