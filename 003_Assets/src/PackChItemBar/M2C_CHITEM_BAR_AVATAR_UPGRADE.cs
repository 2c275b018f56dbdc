/*
 * Holds the outcome of an upgrade: a required flag and an optional integer, plus a lazily built
 * descriptor that lists both. is_success wraps a Nullable<bool> behind a plain bool, so reading it
 * before it is set throws. add_proba exposes its Nullable<int> directly and reads as null when
 * absent. GetPBMsgInfo adds entry 1 for the flag and entry 2 for the integer, finishes the
 * descriptor and keeps it in gs_PBMsgInfo.
 */
namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_AVATAR_UPGRADE : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_AVATAR_UPGRADE() { }

        
        public bool is_success
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // False and unset behave differently here: false returns normally, while unset
                // throws InvalidOperationException from .Value.
                return this._is_success.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._is_success = new System.Nullable<bool>(value);
                return;
            }
        }
        
        public System.Nullable<int> add_proba
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // May be null, so a caller that needs an int must test HasValue first.
                return this._add_proba;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._add_proba = value;
                return;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo info1;
            if (PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo == null)
            {
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47034);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE);
                // This bool entry is the only one in the document registered with 17 after its
                // typeof; int entries pass 12 and byte entries pass 14.
                info1 = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47096), false, false, null, typeof(bool), 17, false, false);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.AddFldInfo(info1);
                // The fourth argument is true, unlike the entry above, which matches add_proba
                // being exposed as nullable.
                info1 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(47120), false, true, null, typeof(int), 12, false, false);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.AddFldInfo(info1);
                PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.M2C_CHITEM_BAR_AVATAR_UPGRADE.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<bool> _is_success;
        private System.Nullable<int> _add_proba;
    }
}
