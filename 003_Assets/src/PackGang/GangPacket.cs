/*
 * Defines message classes that implement PBBase.IPBData and hold gang list, gang creation and
 * join-application data. Each class pairs a static PBBase.CPBMessageInfo descriptor, built lazily,
 * with backing fields for its payload. GetPBMsgInfo creates the descriptor on the first call and
 * records the message name, package name and Type. It then registers one CPBFieldInfo per field in
 * field-number order, calls AddFldInfoFinished and caches the result. Each property maps to one of
 * those numbered fields. Fields registered with a true fourth flag surface as Nullable or object
 * properties, while scalars registered with false expose plain byte or int values whose getters
 * need a prior set.
 */
namespace PackGang { 
using System;
using System.Collections.Generic;
using PBBase;

    /// <summary>
    /// Holds page_id, count, is_show_all, total_count and a list of GangSimpleData entries in
    /// arr_gang. Every field is registered with the fourth constructor argument true, and every
    /// property passes null straight through, so any field may be left unset.
    /// </summary>
    public class B2C_GANG_GET_GANG_LIST : PBBase.IPBData
    {
        public B2C_GANG_GET_GANG_LIST() {}
        /// <summary>
        /// Descriptor cache shared by all instances of this class; it stays null until the first
        /// GetPBMsgInfo call fills it.
        /// </summary>
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Returns the descriptor listing this class's fields by number, name and type. The first
        /// call builds it, and each later call returns that same cached object.
        /// </summary>
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo msgInfo;
            // fldInfo is reused for every registration, but each AddFldInfo call receives a newly
            // constructed object, so reassigning the local does not alter fields already added.
            PBBase.CPBFieldInfo fldInfo;
                        
            // Only a call that finds the cache empty enters this block, so the registrations below
            // run once while the static field stays set.
            if(B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo == null)
            {
				B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                // The message and package names are literal strings that match the class and
                // namespace names; renaming either in code does not update them here.
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.strMsgName = "B2C_GANG_GET_GANG_LIST";
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.strPkgName = "PackGang";
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_GET_GANG_LIST);
                
                // Each registration passes the field number, the name, two flags, a nested
                // descriptor or null, the CLR type, a numeric code and two more flags. The numbers
                // and names match the field comments on the properties below, so a change to one
                // side needs the same change to the other.
                fldInfo = new PBBase.CPBFieldInfo( // field 1
                    1,
                    "page_id",
                    false,
                    true,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // count is registered with System.UInt16 to match its ushort? property, and its
                // numeric code differs from the one used by the byte fields.
                fldInfo = new PBBase.CPBFieldInfo( // field 2
                    2,
                    "count",
                    false,
                    true,
                    null,
                    typeof(System.UInt16),
                    15,
                    false,
                    false
                );
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 3
                    3,
                    "is_show_all",
                    false,
                    true,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // total_count is registered as Int32, the same type and code used by gang_id,
                // badge_id and cid elsewhere in this file.
                fldInfo = new PBBase.CPBFieldInfo( // field 4
                    4,
                    "total_count",
                    false,
                    true,
                    null,
                    typeof(System.Int32),
                    12,
                    false,
                    false
                );
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // arr_gang is the only field in this file whose third argument is true. It is
                // registered with the List<GangSimpleData> type plus GangSimpleData's own
                // descriptor, so the first build of this descriptor also triggers
                // GangSimpleData.GetPBMsgInfo.
                fldInfo = new PBBase.CPBFieldInfo( // field 5
                    5,
                    "arr_gang",
                    true,
                    true,
                    GangSimpleData.GetPBMsgInfo(),
                    typeof(System.Collections.Generic.List<GangSimpleData>),
                    21,
                    false,
                    false
                );
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Called once per build, only after every field of this message has been added.
                B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo.AddFldInfoFinished();
            }

            // Both paths reach this point, so callers get the same instance whether it was just
            // built or already cached.
            msgInfo = B2C_GANG_GET_GANG_LIST.gs_PBMsgInfo;
            return msgInfo;
        } // GetPBMsgInfo
        /// <summary>
        /// Backing value for field 1; null means page_id was never assigned.
        /// </summary>
        private System.Nullable<byte> _page_id;
        public System.Nullable<byte> page_id
        { // field 1
            get
            {
                return ( this._page_id );
            }
            set
            {
                this._page_id = value;
            }
        } // page_id
        private System.Nullable<ushort> _count;
        public System.Nullable<ushort> count
        { // field 2
            get
            {
                return ( this._count );
            }
            set
            {
                this._count = value;
            }
        } // count
        private System.Nullable<byte> _is_show_all;
        public System.Nullable<byte> is_show_all
        { // field 3
            get
            {
                return ( this._is_show_all );
            }
            set
            {
                this._is_show_all = value;
            }
        } // is_show_all
        private System.Nullable<int> _total_count;
        public System.Nullable<int> total_count
        { // field 4
            get
            {
                return ( this._total_count );
            }
            set
            {
                this._total_count = value;
            }
        } // total_count
        /// <summary>
        /// The setter stores the list reference it is given without copying, so later changes to
        /// that list show through this property, and null stays null.
        /// </summary>
        private System.Collections.Generic.List<GangSimpleData> _arr_gang;
        public System.Collections.Generic.List<GangSimpleData> arr_gang
        { // field 5
            get
            {
                return ( this._arr_gang );
            }
            set
            {
                this._arr_gang = value;
            }
        } // arr_gang
    } // end class B2C_GANG_GET_GANG_LIST

    /// <summary>
    /// Holds type, title, is_direct_join and badge_id. All four fields are registered with the
    /// fourth argument false, and the scalar properties expose plain byte or int rather than
    /// Nullable.
    /// </summary>
    public class C2M_GANG_CREATE : PBBase.IPBData
    {
        public C2M_GANG_CREATE() {}
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo msgInfo;
            PBBase.CPBFieldInfo fldInfo;
                        
            if(C2M_GANG_CREATE.gs_PBMsgInfo == null)
            {
				C2M_GANG_CREATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2M_GANG_CREATE.gs_PBMsgInfo.strMsgName = "C2M_GANG_CREATE";
                C2M_GANG_CREATE.gs_PBMsgInfo.strPkgName = "PackGang";
                C2M_GANG_CREATE.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GANG_CREATE);
                
                fldInfo = new PBBase.CPBFieldInfo( // field 1
                    1,
                    "type",
                    false,
                    false,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                C2M_GANG_CREATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // title is the only String field in this file and carries its own numeric code.
                // Its property stores and returns the reference directly, so it can hold null.
                fldInfo = new PBBase.CPBFieldInfo( // field 2
                    2,
                    "title",
                    false,
                    false,
                    null,
                    typeof(System.String),
                    20,
                    false,
                    false
                );
                C2M_GANG_CREATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 3
                    3,
                    "is_direct_join",
                    false,
                    false,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                C2M_GANG_CREATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 4
                    4,
                    "badge_id",
                    false,
                    false,
                    null,
                    typeof(System.Int32),
                    12,
                    false,
                    false
                );
                C2M_GANG_CREATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                C2M_GANG_CREATE.gs_PBMsgInfo.AddFldInfoFinished();
            }

            msgInfo = C2M_GANG_CREATE.gs_PBMsgInfo;
            return msgInfo;
        } // GetPBMsgInfo
        /// <summary>
        /// Stored as Nullable so that an unset value stays distinguishable, even though the
        /// property exposes a plain byte.
        /// </summary>
        private System.Nullable<byte> _type;
        public byte type
        { // field 1
            get
            {
                // Reading .Value on an unset Nullable throws InvalidOperationException, so type
                // must be assigned before it is read; a freshly constructed instance throws here.
                byte result = (this._type.Value);
                return result;
            }
            set
            {
                // The cast wraps the byte, so after any set, even to 0, the backing field has a
                // value and the getter no longer throws.
                this._type = (System.Nullable<byte>) value;
            }
        } // type
        private System.String _title;
        public System.String title
        { // field 2
            get
            {
                System.String result = ( this._title );
                return result;
            }
            set
            {
                this._title = value;
            }
        } // title
        private System.Nullable<byte> _is_direct_join;
        public byte is_direct_join
        { // field 3
            get
            {
                // Same rule as type: reading is_direct_join before it is set throws.
                byte result = (this._is_direct_join.Value);
                return result;
            }
            set
            {
                this._is_direct_join = (System.Nullable<byte>) value;
            }
        } // is_direct_join
        private System.Nullable<int> _badge_id;
        public int badge_id
        { // field 4
            get
            {
                // Throws InvalidOperationException if badge_id was never assigned.
                int result = (this._badge_id.Value);
                return result;
            }
            set
            {
                this._badge_id = (System.Nullable<int>) value;
            }
        } // badge_id
    } // end class C2M_GANG_CREATE

    /// <summary>
    /// Mixes the two property styles: gang_id is registered with the fourth argument false and read
    /// through .Value, while type is registered with true and exposed as byte?.
    /// </summary>
    public class B2C_GANG_CREATE : PBBase.IPBData
    {
        public B2C_GANG_CREATE() {}
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo msgInfo;
            PBBase.CPBFieldInfo fldInfo;
                        
            if(B2C_GANG_CREATE.gs_PBMsgInfo == null)
            {
				B2C_GANG_CREATE.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                B2C_GANG_CREATE.gs_PBMsgInfo.strMsgName = "B2C_GANG_CREATE";
                B2C_GANG_CREATE.gs_PBMsgInfo.strPkgName = "PackGang";
                B2C_GANG_CREATE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_CREATE);
                
                fldInfo = new PBBase.CPBFieldInfo( // field 1
                    1,
                    "gang_id",
                    false,
                    false,
                    null,
                    typeof(System.Int32),
                    12,
                    false,
                    false
                );
                B2C_GANG_CREATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 2
                    2,
                    "type",
                    false,
                    true,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                B2C_GANG_CREATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                B2C_GANG_CREATE.gs_PBMsgInfo.AddFldInfoFinished();
            }

            msgInfo = B2C_GANG_CREATE.gs_PBMsgInfo;
            return msgInfo;
        } // GetPBMsgInfo
        private System.Nullable<int> _gang_id;
        public int gang_id
        { // field 1
            get
            {
                // Throws when gang_id was never set, because .Value is read on an empty Nullable.
                int result = (this._gang_id.Value);
                return result;
            }
            set
            {
                this._gang_id = (System.Nullable<int>) value;
            }
        } // gang_id
        private System.Nullable<byte> _type;
        public System.Nullable<byte> type
        { // field 2
            get
            {
                // Returns null when type was never set, without throwing.
                return ( this._type );
            }
            set
            {
                this._type = value;
            }
        } // type
    } // end class B2C_GANG_CREATE

    /// <summary>
    /// Carries a single field, gang_id, registered as field 1 with the fourth argument false.
    /// </summary>
    public class C2B_GANG_JOIN_APPLY : PBBase.IPBData
    {
        public C2B_GANG_JOIN_APPLY() {}
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo msgInfo;
            PBBase.CPBFieldInfo fldInfo;
                        
            if(C2B_GANG_JOIN_APPLY.gs_PBMsgInfo == null)
            {
				C2B_GANG_JOIN_APPLY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                C2B_GANG_JOIN_APPLY.gs_PBMsgInfo.strMsgName = "C2B_GANG_JOIN_APPLY";
                C2B_GANG_JOIN_APPLY.gs_PBMsgInfo.strPkgName = "PackGang";
                C2B_GANG_JOIN_APPLY.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_JOIN_APPLY);
                
                fldInfo = new PBBase.CPBFieldInfo( // field 1
                    1,
                    "gang_id",
                    false,
                    false,
                    null,
                    typeof(System.Int32),
                    12,
                    false,
                    false
                );
                C2B_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                C2B_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfoFinished();
            }

            msgInfo = C2B_GANG_JOIN_APPLY.gs_PBMsgInfo;
            return msgInfo;
        } // GetPBMsgInfo
        private System.Nullable<int> _gang_id;
        public int gang_id
        { // field 1
            get
            {
                // Like the other plain-valued getters, this throws if gang_id is read before any
                // set.
                int result = (this._gang_id.Value);
                return result;
            }
            set
            {
                this._gang_id = (System.Nullable<int>) value;
            }
        } // gang_id
    } // end class C2B_GANG_JOIN_APPLY

    /// <summary>
    /// Holds gang_id, is_direct_join and is_success as plain values that must be set before
    /// reading, plus cid and member, which may stay null.
    /// </summary>
    public class B2C_GANG_JOIN_APPLY : PBBase.IPBData
    {
        public B2C_GANG_JOIN_APPLY() {}
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            PBBase.CPBMessageInfo msgInfo;
            PBBase.CPBFieldInfo fldInfo;
                        
            if(B2C_GANG_JOIN_APPLY.gs_PBMsgInfo == null)
            {
				B2C_GANG_JOIN_APPLY.gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.strMsgName = "B2C_GANG_JOIN_APPLY";
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.strPkgName = "PackGang";
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_JOIN_APPLY);
                
                fldInfo = new PBBase.CPBFieldInfo( // field 1
                    1,
                    "gang_id",
                    false,
                    false,
                    null,
                    typeof(System.Int32),
                    12,
                    false,
                    false
                );
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 2
                    2,
                    "is_direct_join",
                    false,
                    false,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 3
                    3,
                    "is_success",
                    false,
                    false,
                    null,
                    typeof(System.Byte),
                    14,
                    false,
                    false
                );
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new PBBase.CPBFieldInfo( // field 4
                    4,
                    "cid",
                    false,
                    true,
                    null,
                    typeof(System.Int32),
                    12,
                    false,
                    false
                );
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // member embeds a single GangMemberData rather than a list, so its third argument
                // is false while it still supplies the nested descriptor. The first build here
                // therefore also triggers GangMemberData.GetPBMsgInfo.
                fldInfo = new PBBase.CPBFieldInfo( // field 5
                    5,
                    "member",
                    false,
                    true,
                    GangMemberData.GetPBMsgInfo(),
                    typeof(GangMemberData),
                    21,
                    false,
                    false
                );
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                B2C_GANG_JOIN_APPLY.gs_PBMsgInfo.AddFldInfoFinished();
            }

            msgInfo = B2C_GANG_JOIN_APPLY.gs_PBMsgInfo;
            return msgInfo;
        } // GetPBMsgInfo
        private System.Nullable<int> _gang_id;
        public int gang_id
        { // field 1
            get
            {
                int result = (this._gang_id.Value);
                return result;
            }
            set
            {
                this._gang_id = (System.Nullable<int>) value;
            }
        } // gang_id
        private System.Nullable<byte> _is_direct_join;
        public byte is_direct_join
        { // field 2
            get
            {
                byte result = (this._is_direct_join.Value);
                return result;
            }
            set
            {
                this._is_direct_join = (System.Nullable<byte>) value;
            }
        } // is_direct_join
        private System.Nullable<byte> _is_success;
        public byte is_success
        { // field 3
            get
            {
                // Throws if is_success was never assigned.
                byte result = (this._is_success.Value);
                return result;
            }
            set
            {
                this._is_success = (System.Nullable<byte>) value;
            }
        } // is_success
        private System.Nullable<int> _cid;
        public System.Nullable<int> cid
        { // field 4
            get
            {
                // Returns null when cid was never set.
                return ( this._cid );
            }
            set
            {
                this._cid = value;
            }
        } // cid
        /// <summary>
        /// Holds a GangMemberData reference; it is stored and returned as given, and stays null
        /// when no member was set.
        /// </summary>
        private GangMemberData _member;
        public GangMemberData member
        { // field 5
            get
            {
                return ( this._member );
            }
            set
            {
                this._member = value;
            }
        } // member
    } // end class B2C_GANG_JOIN_APPLY
} // end of PackGang namespace

#pragma warning restore 1591
