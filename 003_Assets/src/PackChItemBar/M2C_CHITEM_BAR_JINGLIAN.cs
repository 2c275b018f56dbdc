/*
 * Returns a single required byte, order_by, with a descriptor that lists only that entry. The
 * property wraps a Nullable<byte>, so it throws if read before a value is set. GetPBMsgInfo builds
 * the descriptor once with entry 2 and no entry 1, which matches the number order_by has in
 * C2M_CHITEM_BAR_JINGLIAN, then caches it.
 */
namespace PackChItemBar
{
    public class M2C_CHITEM_BAR_JINGLIAN : PBBase.IPBData
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_JINGLIAN() { }

        
        public byte order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reads .Value directly, so an unset field throws InvalidOperationException rather
                // than returning zero.
                return this._order_by.Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._order_by = new System.Nullable<byte>(value);
                return;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo info1;
            // Later calls skip construction and return the instance stored in gs_PBMsgInfo.
            if (PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo == null)
            {
                PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(44162);
                PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(46650);
                PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemBar.M2C_CHITEM_BAR_JINGLIAN);
                // The fourth argument is false, which matches the non-nullable property and is the
                // same as the request's order_by entry.
                info1 = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17526), false, false, null, typeof(byte), 14, false, false);
                PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.AddFldInfo(info1);
                PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return PackChItemBar.M2C_CHITEM_BAR_JINGLIAN.gs_PBMsgInfo;
        }

        
        // Fields
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<byte> _order_by;
    }
}
