/*
 * Declares a storage item record and the request and reply that fetch storage. All three register
 * under the PackChItem package name, even though they sit in the PackChItemStorage namespace. Each
 * class builds its CPBMessageInfo on the first GetPBMsgInfo call and keeps it in a static field.
 * The reply's builder calls ItemStorage.GetPBMsgInfo, so the item descriptor exists before the
 * reply adds its items field. In ItemStorage, order_by is a plain short that throws if it is read
 * before being set, while the other four fields stay nullable so callers can test HasValue. The
 * request has no fields.
 */
using System;
using System.Collections.Generic;

namespace PackChItemStorage
{
    public class ItemStorage : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Starts out null, so order_by must be assigned before it is read.
        /// </summary>
        private System.Nullable<short> _order_by;
        private System.Nullable<int> _equip_id;
        private System.Nullable<int> _ch_equip_id;
        private System.Nullable<int> _stack_num;
        private System.Nullable<long> _stack_num2;
        public ItemStorage() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(ItemStorage);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"ItemStorage";
                // Fields are numbered 1 to 5 in declaration order. The fourth constructor argument
                // is false only for order_by and true for the four fields whose public properties
                // are nullable.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"order_by", false, false, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16,  false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, @"equip_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, @"ch_equip_id", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, @"stack_num", false, true, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32,  false, false));
                // stack_num2 is registered as INT64 with type long, unlike the INT32 stack_num.
                // Each of the two can be set or left null on its own.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, @"stack_num2", false, true, null, typeof(long), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64,  false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public short order_by
        {
            // Throws InvalidOperationException while _order_by is still null.
            get { return _order_by.Value; }
            set { _order_by = new System.Nullable<short>(value); }
        }
        /// <summary>
        /// Returns null when unset, so check HasValue before reading Value.
        /// </summary>
        public System.Nullable<int> equip_id
        {
            get { return _equip_id; }
            set { _equip_id = value; }
        }
        public System.Nullable<int> ch_equip_id
        {
            get { return _ch_equip_id; }
            set { _ch_equip_id = value; }
        }
        public System.Nullable<int> stack_num
        {
            get { return _stack_num; }
            set { _stack_num = value; }
        }
        public System.Nullable<long> stack_num2
        {
            get { return _stack_num2; }
            set { _stack_num2 = value; }
        }
    }

    public class C2M_CHITEM_STORAGE_GET : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public C2M_CHITEM_STORAGE_GET() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CHITEM_STORAGE_GET);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"C2M_CHITEM_STORAGE_GET";
                // With no fields, the request is identified only by its package and message name.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

    }

    public class M2C_CHITEM_STORAGE_GET : PBBase.IPBData
    {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<ItemStorage> _items;
        private System.Nullable<short> _size;
        public M2C_CHITEM_STORAGE_GET() { }
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CHITEM_STORAGE_GET);
                gs_PBMsgInfo.strPkgName = @"PackChItem";
                gs_PBMsgInfo.strMsgName = @"M2C_CHITEM_STORAGE_GET";
                // This line triggers ItemStorage's descriptor build if it has not run yet, and
                // that descriptor is used for every element of the list.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, @"items", true, true, ItemStorage.GetPBMsgInfo(), typeof(System.Collections.Generic.List<ItemStorage>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                // size is a required-style short, registered with the same false fourth argument
                // as order_by.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, @"size", false, false, null, typeof(short), (int)PBBase.PBMSG_DATATYPE.PBDT_INT16,  false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Returns null until a list is assigned, because the constructor creates none.
        /// </summary>
        public System.Collections.Generic.List<ItemStorage> items
        {
            get { return _items; }
            set { _items = value; }
        }
        public short size
        {
            // Throws InvalidOperationException if size has never been set.
            get { return _size.Value; }
            set { _size = new System.Nullable<short>(value); }
        }
    }

}
