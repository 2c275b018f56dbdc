/*
 * Defines M2C_CHITEM_BAR_STRONG, a message of two bytes, order_by and baoji_multi, together with
 * its lazily built shared schema. The first GetPBMsgInfo call registers field 1 for order_by and
 * field 2 for baoji_multi, both as PBDT_UINT8, then closes the list. Later calls reuse the same
 * object.
 */
namespace PackChItemBar
{
//*
//* 物品栏 强化响应
//*
    public class M2C_CHITEM_BAR_STRONG: PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
                      /// <summary>
                      /// Both fields are exposed as plain bytes, so each must be assigned before it
                      /// is read.
                      /// </summary>
                      private byte? _order_by;
              private byte? _baoji_multi;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_CHITEM_BAR_STRONG()
        {
                                }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi; 
            PBBase.CPBMessageInfo rt;
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PBConsts.PKG_NAME;
                gs_PBMsgInfo.strMsgName = PBConsts.MSG_NAME_M2C_CHITEM_BAR_STRONG;
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_BAR_STRONG);
                                // Both entries set the fourth argument to false, which matches
                                // properties that return byte rather than byte?.
                                fi = new PBBase.CPBFieldInfo(1, PBConsts.FIELD_NAME_order_by, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(2, PBConsts.FIELD_NAME_baoji_multi, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // This call comes after the last AddFldInfo. Any new field's entry goes before it with
            // number 3.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
            rt = gs_PBMsgInfo;
            return rt;
        }
                public byte order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _order_by.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._order_by = value; }
        }
        /// <summary>
        /// The getter takes .Value, so it throws InvalidOperationException when unset. Once set,
        /// the value lies in 0 to 255.
        /// </summary>
        public byte baoji_multi
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _baoji_multi.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._baoji_multi = value; }
        }
        }
}
