/*
 * Describes a jewel result message with one required integer id and two optional byte values,
 * together with a descriptor built on first use. jewel_eid hides its Nullable<int> behind an int
 * and throws if read while unset. order_by and embed_pos expose their Nullable<byte> fields, so
 * null means the value was not provided. GetPBMsgInfo registers entries 1 to 3 in declaration
 * order, finishes the descriptor and returns the cached instance on later calls.
 */
namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_JEWEL_MIXTURE : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_JEWEL_MIXTURE() { }

        
        public int jewel_eid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if no value has been assigned, because .Value
                // is read directly.
                return this._jewel_eid.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._jewel_eid = new System.Nullable<int>(value);
                return;
            }
        }
        
        /// <summary>
        /// Unlike the order_by in both JINGLIAN classes, this one is nullable, so it may read back
        /// as null.
        /// </summary>
        public System.Nullable<byte> order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._order_by;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = value;
                return;
            }
        }
        
        /// <summary>
        /// Passing null to the setter clears a position that was set before.
        /// </summary>
        public System.Nullable<byte> embed_pos
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._embed_pos;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._embed_pos = value;
                return;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo info1;
            if (PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo == null)
            {
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46496);
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE);
                // Registered with false as the fourth argument, which matches the plain int
                // property; the two byte entries below pass true.
                info1 = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46446), false, false, null, typeof(int), 12, false, false);
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.AddFldInfo(info1);
                // Uses the same name argument, 17526, as the order_by entries of both JINGLIAN
                // classes, but here it sits under entry 2 with the fourth argument true.
                info1 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, true, null, typeof(byte), 14, false, false);
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.AddFldInfo(info1);
                info1 = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46114), false, true, null, typeof(byte), 14, false, false);
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.AddFldInfo(info1);
                // Runs once, after all three entries are added and before the descriptor is
                // returned.
                PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.M2C_CHITEM_BAR_JEWEL_MIXTURE.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _jewel_eid;
        private System.Nullable<byte> _order_by;
        private System.Nullable<byte> _embed_pos;
    }
}
