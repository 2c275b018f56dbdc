/*
 * Defines the wire message classes for a storage feature: a server-side update carrying a list of
 * ItemStorage entries and an optional size, a request and a reply that each carry use_equip_num, a
 * single fetch by two ids, an automatic fetch by package type and id lists, and a put-in by id
 * lists. Every class follows one pattern. A static metadata object is built lazily on the first
 * GetPBMsgInfo call. Field descriptors are registered in tag order, and AddFldInfoFinished closes
 * the metadata. Instances keep values in nullable or list backing fields that the properties read
 * and write.
 */
namespace PackChItemStorage {
using System;
using System.Collections.Generic;
    /// <summary>
    /// The storage update holds a list of nested ItemStorage messages and a short size, which is
    /// the only field in this file exposed as nullable.
    /// </summary>
    public class M2C_CHITEM_STORAGE_UPDATE : PBBase.IPBData {
        /// <summary>
        /// Metadata shared by all instances of the class; it stays null until GetPBMsgInfo first
        /// runs and is then reused.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<PackChItemStorage.ItemStorage> _items;
        private System.Nullable<short> _size;
        public M2C_CHITEM_STORAGE_UPDATE() {
            // Default values are set in the constructor, so a freshly created message is ready
            // before any property is read or assigned.
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            // The descriptor is built only when the cache is empty, so later calls return the same
            // object instead of registering fields again.
            if (M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo == null) {
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemStorage.M2C_CHITEM_STORAGE_UPDATE);
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo.strMsgName = "M2C_CHITEM_STORAGE_UPDATE";
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo.strPkgName = "PackChItemStorage";
                // Tag 1 is the list of ItemStorage. The nested message's own metadata comes from
                // ItemStorage.GetPBMsgInfo, so that metadata is built or fetched before this field
                // is registered. Of all the fields here, only this one passes non-null nested
                // info.
                PBBase.CPBFieldInfo fi = new PBBase.CPBFieldInfo(1, "items", true, true, PackChItemStorage.ItemStorage.GetPBMsgInfo(), typeof(System.Collections.Generic.List<PackChItemStorage.ItemStorage>), 21, false, false);
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo.AddFldInfo(fi);
                // Tag 2 is a scalar short, so no nested metadata is passed. Its first flag is
                // false and its second is true, whereas the int fields elsewhere in this file pass
                // false for both.
                fi = new PBBase.CPBFieldInfo(2, "size", false, true, null, typeof(short), 11, false, false);
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo.AddFldInfo(fi);
                // All field descriptors are added before this call, which marks the field set as
                // complete.
                M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_CHITEM_STORAGE_UPDATE.gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter returns the stored list reference itself, so a caller that adds or removes
        /// entries changes the message directly.
        /// </summary>
        public System.Collections.Generic.List<PackChItemStorage.ItemStorage> items {
            get {
                return this._items;
            }
            set {
                this._items = value;
            }
        }
        /// <summary>
        /// Unlike the int properties in the other classes, this property returns the nullable as
        /// is, so an unset size reads as null instead of throwing.
        /// </summary>
        public System.Nullable<short> size {
            get {
                return this._size;
            }
            set {
                this._size = value;
            }
        }
    }
}

namespace PackChItemStorage {
using System;
using System.Collections.Generic;
    /// <summary>
    /// The extend request carries one int field, use_equip_num.
    /// </summary>
    public class C2M_CHITEM_STORAGE_EXTEND : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _use_equip_num;
        public C2M_CHITEM_STORAGE_EXTEND() {
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo == null) {
                C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemStorage.C2M_CHITEM_STORAGE_EXTEND);
                C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.strMsgName = "C2M_CHITEM_STORAGE_EXTEND";
                C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.strPkgName = "PackChItemStorage";
                // Tag 1 is a scalar int with no nested metadata, and both boolean flags are false.
                PBBase.CPBFieldInfo fi = new PBBase.CPBFieldInfo(1, "use_equip_num", false, false, null, typeof(int), 12, false, false);
                C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.AddFldInfo(fi);
                C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter reads Nullable.Value, which throws InvalidOperationException when the backing
        /// field holds no value. The setter always stores a value, so assigning the property once
        /// makes later reads succeed.
        /// </summary>
        public int use_equip_num {
            get {
                return this._use_equip_num.Value;
            }
            set {
                this._use_equip_num = new System.Nullable<int>(value);
            }
        }
    }
}

namespace PackChItemStorage {
using System;
using System.Collections.Generic;
    /// <summary>
    /// The field layout is identical to C2M_CHITEM_STORAGE_EXTEND: the same tag, name, type and
    /// flags for use_equip_num, under a different message name.
    /// </summary>
    public class M2C_CHITEM_STORAGE_EXTEND : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _use_equip_num;
        public M2C_CHITEM_STORAGE_EXTEND() {
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo == null) {
                M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemStorage.M2C_CHITEM_STORAGE_EXTEND);
                M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.strMsgName = "M2C_CHITEM_STORAGE_EXTEND";
                M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.strPkgName = "PackChItemStorage";
                // Tag 1 is described exactly as in the request class.
                PBBase.CPBFieldInfo fi = new PBBase.CPBFieldInfo(1, "use_equip_num", false, false, null, typeof(int), 12, false, false);
                M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.AddFldInfo(fi);
                M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return M2C_CHITEM_STORAGE_EXTEND.gs_PBMsgInfo;
        }
        /// <summary>
        /// As in the request class, reading the property before a value is set throws
        /// InvalidOperationException.
        /// </summary>
        public int use_equip_num {
            get {
                return this._use_equip_num.Value;
            }
            set {
                this._use_equip_num = new System.Nullable<int>(value);
            }
        }
    }
}

namespace PackChItemStorage {
using System;
using System.Collections.Generic;
    /// <summary>
    /// The fetch request carries two scalar ids, equip_id and ch_equip_id, each read through
    /// Nullable.Value.
    /// </summary>
    public class C2M_CHITEM_STORAGE_FETCH : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _equip_id;
        private System.Nullable<int> _ch_equip_id;
        public C2M_CHITEM_STORAGE_FETCH() {
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo == null) {
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemStorage.C2M_CHITEM_STORAGE_FETCH);
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo.strMsgName = "C2M_CHITEM_STORAGE_FETCH";
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo.strPkgName = "PackChItemStorage";
                // equip_id takes tag 1 and ch_equip_id takes tag 2; both have the same descriptor
                // shape as use_equip_num.
                PBBase.CPBFieldInfo fi = new PBBase.CPBFieldInfo(1, "equip_id", false, false, null, typeof(int), 12, false, false);
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo.AddFldInfo(fi);
                fi = new PBBase.CPBFieldInfo(2, "ch_equip_id", false, false, null, typeof(int), 12, false, false);
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo.AddFldInfo(fi);
                C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_CHITEM_STORAGE_FETCH.gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter throws InvalidOperationException if equip_id has not been assigned.
        /// </summary>
        public int equip_id {
            get {
                return this._equip_id.Value;
            }
            set {
                this._equip_id = new System.Nullable<int>(value);
            }
        }
        /// <summary>
        /// The getter throws InvalidOperationException if ch_equip_id has not been assigned.
        /// </summary>
        public int ch_equip_id {
            get {
                return this._ch_equip_id.Value;
            }
            set {
                this._ch_equip_id = new System.Nullable<int>(value);
            }
        }
    }
}

namespace PackChItemStorage {
using System;
using System.Collections.Generic;
    /// <summary>
    /// The automatic fetch combines a scalar package_type with two parallel-named lists of int ids.
    /// </summary>
    public class C2M_CHITEM_STORAGE_FETCH_AUTO : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _package_type;
        private System.Collections.Generic.List<int> _equip_ids;
        private System.Collections.Generic.List<int> _ch_equip_ids;
        public C2M_CHITEM_STORAGE_FETCH_AUTO() {
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo == null) {
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemStorage.C2M_CHITEM_STORAGE_FETCH_AUTO);
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.strMsgName = "C2M_CHITEM_STORAGE_FETCH_AUTO";
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.strPkgName = "PackChItemStorage";
                // package_type is tag 1 and is read through Nullable.Value, like the other int
                // fields.
                PBBase.CPBFieldInfo fi = new PBBase.CPBFieldInfo(1, "package_type", false, false, null, typeof(int), 12, false, false);
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.AddFldInfo(fi);
                // The id lists take tags 2 and 3. They pass true for both flags, like the items
                // list, but null nested metadata, because their elements are plain ints.
                fi = new PBBase.CPBFieldInfo(2, "equip_ids", true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.AddFldInfo(fi);
                fi = new PBBase.CPBFieldInfo(3, "ch_equip_ids", true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.AddFldInfo(fi);
                C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_CHITEM_STORAGE_FETCH_AUTO.gs_PBMsgInfo;
        }
        /// <summary>
        /// Reading package_type before it is set throws InvalidOperationException.
        /// </summary>
        public int package_type {
            get {
                return this._package_type.Value;
            }
            set {
                this._package_type = new System.Nullable<int>(value);
            }
        }
        /// <summary>
        /// The list getters return the stored references, so changes made through them alter the
        /// message.
        /// </summary>
        public System.Collections.Generic.List<int> equip_ids {
            get {
                return this._equip_ids;
            }
            set {
                this._equip_ids = value;
            }
        }
        public System.Collections.Generic.List<int> ch_equip_ids {
            get {
                return this._ch_equip_ids;
            }
            set {
                this._ch_equip_ids = value;
            }
        }
    }
}

namespace PackChItemStorage {
using System;
using System.Collections.Generic;
    /// <summary>
    /// The put-in request has the same two id lists as C2M_CHITEM_STORAGE_FETCH_AUTO, without
    /// package_type, and registers them at tags 1 and 2.
    /// </summary>
    public class C2M_CHITEM_STORAGE_PUTIN : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Collections.Generic.List<int> _equip_ids;
        private System.Collections.Generic.List<int> _ch_equip_ids;
        public C2M_CHITEM_STORAGE_PUTIN() {
            this.InitDefaultValues();
        }
        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo == null) {
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo.tpCreateMsg = typeof(PackChItemStorage.C2M_CHITEM_STORAGE_PUTIN);
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo.strMsgName = "C2M_CHITEM_STORAGE_PUTIN";
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo.strPkgName = "PackChItemStorage";
                // Both lists are registered with the same flags and null nested metadata as the
                // list fields in the automatic fetch.
                PBBase.CPBFieldInfo fi = new PBBase.CPBFieldInfo(1, "equip_ids", true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo.AddFldInfo(fi);
                fi = new PBBase.CPBFieldInfo(2, "ch_equip_ids", true, true, null, typeof(System.Collections.Generic.List<int>), 12, false, false);
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo.AddFldInfo(fi);
                C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo.AddFldInfoFinished();
            }
            return C2M_CHITEM_STORAGE_PUTIN.gs_PBMsgInfo;
        }
        /// <summary>
        /// The getter returns the stored list reference itself, not a copy.
        /// </summary>
        public System.Collections.Generic.List<int> equip_ids {
            get {
                return this._equip_ids;
            }
            set {
                this._equip_ids = value;
            }
        }
        public System.Collections.Generic.List<int> ch_equip_ids {
            get {
                return this._ch_equip_ids;
            }
            set {
                this._ch_equip_ids = value;
            }
        }
    }
}
