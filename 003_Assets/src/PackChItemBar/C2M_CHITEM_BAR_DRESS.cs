/*
 * Defines the C2M_CHITEM_BAR_DRESS message as six nullable backing fields, properties over them,
 * and a static schema that describes the fields to the PBBase layer. GetPBMsgInfo builds that
 * schema on its first call and stores it in the static gs_PBMsgInfo. Later calls return that same
 * object, so every instance and caller shares one description. The schema lists fields 1 to 6,
 * each with a name constant, a CLR type and a data type. item_type and package_order_by are
 * exposed as plain values that must be set before they are read. The other four are exposed as
 * Int32? and may stay unset.
 */
using System;

namespace PackChItemBar
{
//*
//* 物品栏 穿戴
//*
    public class C2M_CHITEM_BAR_DRESS: PBBase.IPBData
    {
        /// <summary>
        /// Stays null until the first GetPBMsgInfo call. After that it holds the single schema
        /// object every caller receives, so a change made through the returned object is seen by
        /// all later callers.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
                      /// <summary>
                      /// Every backing field starts null, because the constructor assigns none of
                      /// them.
                      /// </summary>
                      private byte? _item_type;
              private Int16? _package_order_by;
              private Int32? _itembar_order_by;
              private Int32? _from_itembar_order_by;
              private Int32? _from_equip_id;
              private Int32? _from_ch_equip_id;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_CHITEM_BAR_DRESS()
        {
                                }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static public PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBFieldInfo fi; 
            PBBase.CPBMessageInfo rt;
            // The block runs only while the cache is empty. Any later call skips it and returns
            // the object that is already built.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = PBConsts.PKG_NAME;
                gs_PBMsgInfo.strMsgName = PBConsts.MSG_NAME_C2M_CHITEM_BAR_DRESS;
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_BAR_DRESS);
                                // The first argument is the field number, 1 for item_type up to 6
                                // for from_ch_equip_id. Each entry pairs a CLR type with a data
                                // type: byte with PBDT_UINT8, Int16 with PBDT_INT16, and Int32
                                // with PBDT_INT32.
                                fi = new PBBase.CPBFieldInfo(1, PBConsts.FIELD_NAME_item_type, false, false, null, typeof(byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(2, PBConsts.FIELD_NAME_package_order_by, false, false, null, typeof(Int16), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // In this class the fourth argument is true for exactly the four fields whose
            // properties return Int32?. It is false for the two fields whose getters take .Value.
            fi = new PBBase.CPBFieldInfo(3, PBConsts.FIELD_NAME_itembar_order_by, false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(4, PBConsts.FIELD_NAME_from_itembar_order_by, false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(5, PBConsts.FIELD_NAME_from_equip_id, false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            fi = new PBBase.CPBFieldInfo(6, PBConsts.FIELD_NAME_from_ch_equip_id, false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
            gs_PBMsgInfo.AddFldInfo(fi);
            // This call comes once, after the last AddFldInfo. In the shown pattern, a new field's
            // entry goes before it with the next number, 7.
            gs_PBMsgInfo.AddFldInfoFinished();
        }
            rt = gs_PBMsgInfo;
            return rt;
        }
                /// <summary>
                /// Reading item_type before it is assigned throws InvalidOperationException,
                /// because the getter takes .Value of a null byte?.
                /// </summary>
                public byte item_type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _item_type.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._item_type = value; }
        }
        /// <summary>
        /// This getter throws the same way until package_order_by is assigned. Its range is the
        /// Int16 range, -32768 to 32767.
        /// </summary>
        public Int16 package_order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _package_order_by.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._package_order_by = value; }
        }
        /// <summary>
        /// This getter returns null when the field is unset, so callers can test HasValue instead
        /// of catching an exception.
        /// </summary>
        public Int32? itembar_order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _itembar_order_by;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._itembar_order_by = value; }
        }
        public Int32? from_itembar_order_by
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _from_itembar_order_by;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._from_itembar_order_by = value; }
        }
        public Int32? from_equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _from_equip_id;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._from_equip_id = value; }
        }
        public Int32? from_ch_equip_id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _from_ch_equip_id;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this._from_ch_equip_id = value; }
        }
        }
}
