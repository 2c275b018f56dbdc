/*
 * Defines the C2M_CHITEM_BAR_STRONG message: four nullable backing fields, properties over them,
 * and a lazily built shared schema. The first GetPBMsgInfo call fills gs_PBMsgInfo with fields 1
 * to 4 and closes the list with AddFldInfoFinished. Later calls return that same object. item_type
 * and order_by are bytes whose getters throw until assigned. is_batch and is_all_strong are
 * exposed as Boolean? and read as null when unset.
 */
using System;

namespace PackChItemBar
{
//*
//* 物品栏 强化
//*
    public class C2M_CHITEM_BAR_STRONG: PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
                      private byte? _item_type;
              private byte? _order_by;
              /// <summary>
              /// These two fields have three states, null, true or false, and their properties pass
              /// null through unchanged.
              /// </summary>
              private Boolean? _is_batch;
              private Boolean? _is_all_strong;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_STRONG()
        {
                                }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi; 
            PBBase.CPBMessageInfo rt;
            // The schema is built only on the first call. Each later call returns the cached
            // object without re-registering any field.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PBConsts.PKG_NAME;
                gs_PBMsgInfo.strMsgName = PBConsts.MSG_NAME_C2M_CHITEM_BAR_STRONG;
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_STRONG);
                                fi = new PBBase.CPBFieldInfo(1, PBConsts.FIELD_NAME_item_type, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // Here order_by is a byte mapped to PBDT_UINT8, so it holds 0 to 255. Widening it
            // would mean changing the field, the property and this entry together.
            fi = new PBBase.CPBFieldInfo(2, PBConsts.FIELD_NAME_order_by, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // Both Boolean fields map to PBDT_BOOL. Their fourth argument is true, which matches
            // their nullable properties.
            fi = new PBBase.CPBFieldInfo(3, PBConsts.FIELD_NAME_is_batch, false, true, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(4, PBConsts.FIELD_NAME_is_all_strong, false, true, null, typeof(Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            gs_PBMsgInfo.AddFldInfoFinished();
        }
            rt = gs_PBMsgInfo;
            return rt;
        }
                public byte item_type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _item_type.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._item_type = value; }
        }
        /// <summary>
        /// Reading order_by before assignment throws InvalidOperationException, because the getter
        /// takes .Value.
        /// </summary>
        public byte order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _order_by.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._order_by = value; }
        }
        /// <summary>
        /// This getter returns null when the field is unset, rather than false.
        /// </summary>
        public Boolean? is_batch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _is_batch;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._is_batch = value; }
        }
        public Boolean? is_all_strong
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _is_all_strong;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._is_all_strong = value; }
        }
        }
}
