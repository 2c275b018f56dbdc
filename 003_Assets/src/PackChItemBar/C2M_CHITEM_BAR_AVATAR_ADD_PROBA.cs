/*
 * Defines a message data class with two optional integer fields and a static descriptor that
 * registers them. Both properties pass their Nullable<int> straight through, so an unset field
 * reads back as null. GetPBMsgInfo builds one CPBMessageInfo on its first call: it fills in the
 * package and message names, the creating type and two field entries, closes it with
 * AddFldInfoFinished, and returns the cached instance on every later call.
 */
namespace PackChItemBar
{
    public class C2M_CHITEM_BAR_AVATAR_ADD_PROBA : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_AVATAR_ADD_PROBA() { }

        
        /// <summary>
        /// Returns null until assigned, and the setter also accepts null, which clears the value
        /// again.
        /// </summary>
        public System.Nullable<int> luck_equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._luck_equip_id;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._luck_equip_id = value;
                return;
            }
        }
        
        public System.Nullable<int> luck_equip_num
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._luck_equip_num;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._luck_equip_num = value;
                return;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo info1;
            // The descriptor is built only while the static field is null; once it is set, this
            // block is skipped and the same instance is returned.
            if (PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo == null)
            {
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46700);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA);
                // The fourth argument is true for both entries here. Across this document it is
                // true wherever the property exposes a Nullable or a list rather than a plain
                // value.
                info1 = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46766), false, true, null, typeof(int), 12, false, false);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.AddFldInfo(info1);
                info1 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46796), false, true, null, typeof(int), 12, false, false);
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.AddFldInfo(info1);
                // Called after both AddFldInfo calls, which ends the field list.
                PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.C2M_CHITEM_BAR_AVATAR_ADD_PROBA.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _luck_equip_id;
        private System.Nullable<int> _luck_equip_num;
    }
}
