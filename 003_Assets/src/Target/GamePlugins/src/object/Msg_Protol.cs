/*
 * Defines four message types in the PackSlave package, each implementing PBBase.IPBData and
 * pairing a per-class CPBMessageInfo descriptor with properties backed by private fields.
 * GetPBMsgInfo builds that descriptor on its first call: it sets the message name, the package and
 * the type to create, registers one CPBFieldInfo per field, then calls AddFldInfoFinished, and
 * caches the result so later calls return the same object. Values sit in nullable or
 * reference-typed backing fields that stay null until a setter runs. M2C_SLAVE_RESIST nests
 * PackArena.ChArenaDetail, whose own descriptor is fetched while its field list is built.
 */
using System;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackSlave {
    /// <summary>
    /// Carries seven fields (numbers 1 to 7), all registered with false as the fourth CPBFieldInfo
    /// argument; every value-typed one is exposed as a plain type read through .Value.
    /// </summary>
    public class M2C_SLAVE_CRY_HELP: PBBase.IPBData
    {
        /// <summary>
        /// Static, so it is shared by every instance of this class but separate from the same-named
        /// field in the other message classes; null until GetPBMsgInfo first runs.
        /// </summary>
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor; the same attribute sits on
        /// every accessor and GetPBMsgInfo in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SLAVE_CRY_HELP()
        {
        }
        #region PBMsgInfo Info
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // The null check makes the build run once; after that the cached descriptor is
            // returned untouched, so edits to the field list only take effect in a fresh process.
            if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "M2C_SLAVE_CRY_HELP";
            gs_PBMsgInfo.strPkgName = "PackSlave";
            // Records the concrete type to instantiate for this message, which must be the class
            // itself.
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_CRY_HELP);
            CPBFieldInfo newFldInfo = null;
            // The first argument is the field number and the string is the registered field name;
            // each name here matches its property's spelling exactly, so renaming one without the
            // other breaks that pairing.
            newFldInfo = new CPBFieldInfo(1, "target_cid", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(2, "target_type", false, false, null, typeof(System.Byte), (int)PBBase.PBMSG_DATATYPE.PBDT_UINT8, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(3, "my_helper_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(4, "opponent_nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(5, "my_helper_capacity", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // Registered as opponent_capapcity, the same spelling as the property and backing
            // field below.
            newFldInfo = new CPBFieldInfo(6, "opponent_capapcity", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(7, "is_win", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // Called once, after the last AddFldInfo, so every field is registered before the
            // descriptor is closed.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the cached instance on every call after the first.
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region PBField
        /// <summary>
        /// Nullable so an unassigned field can be told apart from a zero value.
        /// </summary>
        long? _target_cid;
        public long target_cid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // .Value throws InvalidOperationException when no value was ever set, so callers
                // must assign or receive target_cid before reading it.
                return _target_cid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _target_cid = value;
            }
        }

        #endregion
        
        #region PBField
        byte? _target_type;
        public byte target_type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _target_type.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _target_type = value;
            }
        }

        #endregion
        
        #region PBField
        /// <summary>
        /// Reference type, so an unset nick reads back as null rather than throwing.
        /// </summary>
        string _my_helper_nick;
        public string my_helper_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _my_helper_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _my_helper_nick = value;
            }
        }

        #endregion
        
        #region PBField
        string _opponent_nick;
        public string opponent_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _opponent_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _opponent_nick = value;
            }
        }

        #endregion
        
        #region PBField
        long? _my_helper_capacity;
        public long my_helper_capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _my_helper_capacity.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _my_helper_capacity = value;
            }
        }

        #endregion
        
        #region PBField
        long? _opponent_capapcity;
        public long opponent_capapcity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _opponent_capapcity.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _opponent_capapcity = value;
            }
        }

        #endregion
        
        #region PBField
        /// <summary>
        /// Holds true, false or unset; the getter below only returns the first two and throws on
        /// the third.
        /// </summary>
        bool? _is_win;
        public bool is_win
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_win.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_win = value;
            }
        }

        #endregion
        
    }
    /// <summary>
    /// Carries one field, is_force, number 1.
    /// </summary>
    public class C2M_SLAVE_RESIST: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SLAVE_RESIST()
        {
        }
        #region PBMsgInfo Info
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2M_SLAVE_RESIST";
            gs_PBMsgInfo.strPkgName = "PackSlave";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_RESIST);
            CPBFieldInfo newFldInfo = null;
            newFldInfo = new CPBFieldInfo(1, "is_force", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // The descriptor is closed right after its single field is added.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region PBField
        bool? _is_force;
        public bool is_force
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_force.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_force = value;
            }
        }

        #endregion
        
    }
    /// <summary>
    /// Mixes two kinds of fields: those registered with true as the fourth CPBFieldInfo argument
    /// are exposed as long? or reference types and read back null when unset, while is_force,
    /// is_win and is_need_pk are registered with false and read through .Value.
    /// </summary>
    public class M2C_SLAVE_RESIST: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_SLAVE_RESIST()
        {
        }
        #region PBMsgInfo Info
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            // Same build-once pattern as the other classes, with its own static cache.
            if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "M2C_SLAVE_RESIST";
            gs_PBMsgInfo.strPkgName = "PackSlave";
            gs_PBMsgInfo.tpCreateMsg = typeof(M2C_SLAVE_RESIST);
            CPBFieldInfo newFldInfo = null;
            newFldInfo = new CPBFieldInfo(1, "is_force", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // Registered with true as the fourth argument and, unlike target_cid in the other
            // classes, exposed as long? so reading it never throws.
            newFldInfo = new CPBFieldInfo(2, "opponent_cid", false, true, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(3, "opponent_nick", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(4, "my_capacity", false, true, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(5, "opponent_capacity", false, true, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(6, "is_win", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            newFldInfo = new CPBFieldInfo(7, "slave_nick", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // Field 8; the next registered field jumps to number 10, so number 9 is not registered
            // here.
            newFldInfo = new CPBFieldInfo(8, "is_need_pk", false, false, null, typeof(System.Boolean), (int)PBBase.PBMSG_DATATYPE.PBDT_BOOL, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // Nested message field: building this descriptor first calls
            // PackArena.ChArenaDetail.GetPBMsgInfo, so the nested descriptor is created, or its
            // cache is read, before this one is finished.
            newFldInfo = new CPBFieldInfo(10, "opponent_arean_detail", false, true, PackArena.ChArenaDetail.GetPBMsgInfo(), typeof(PackArena.ChArenaDetail), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            // Runs only after all nine fields, including the nested one, have been added.
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region PBField
        bool? _is_force;
        public bool is_force
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if is_force was never assigned.
                return _is_force.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_force = value;
            }
        }

        #endregion
        
        #region PBField
        /// <summary>
        /// Nullable backing field returned as is, so absence stays visible to the caller as null.
        /// </summary>
        long? _opponent_cid;
        public long? opponent_cid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the nullable value directly; callers test HasValue or compare with null
                // instead of catching an exception.
                return _opponent_cid;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _opponent_cid = value;
            }
        }

        #endregion
        
        #region PBField
        string _opponent_nick;
        public string opponent_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _opponent_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _opponent_nick = value;
            }
        }

        #endregion
        
        #region PBField
        /// <summary>
        /// Like opponent_cid, this and opponent_capacity keep null for "not set" all the way to the
        /// public property.
        /// </summary>
        long? _my_capacity;
        public long? my_capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _my_capacity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _my_capacity = value;
            }
        }

        #endregion
        
        #region PBField
        long? _opponent_capacity;
        public long? opponent_capacity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _opponent_capacity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _opponent_capacity = value;
            }
        }

        #endregion
        
        #region PBField
        bool? _is_win;
        public bool is_win
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Unlike the capacity fields above, is_win is a plain bool, so reading it before
                // it is set throws.
                return _is_win.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_win = value;
            }
        }

        #endregion
        
        #region PBField
        /// <summary>
        /// Registered with true as the fourth argument; being a string, it reads as null when
        /// unset.
        /// </summary>
        string _slave_nick;
        public string slave_nick
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _slave_nick;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _slave_nick = value;
            }
        }

        #endregion
        
        #region PBField
        bool? _is_need_pk;
        public bool is_need_pk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when is_need_pk was never set, so check the
                // message was filled before reading it.
                return _is_need_pk.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_need_pk = value;
            }
        }

        #endregion
        
        #region PBField
        /// <summary>
        /// Holds the nested message object; null until assigned, and the getter returns it without
        /// copying.
        /// </summary>
        PackArena.ChArenaDetail _opponent_arean_detail;
        public PackArena.ChArenaDetail opponent_arean_detail
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _opponent_arean_detail;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _opponent_arean_detail = value;
            }
        }

        #endregion
        
    }
    /// <summary>
    /// Carries one field, target_cid, number 1, with the same descriptor and property pattern as
    /// M2C_SLAVE_CRY_HELP.
    /// </summary>
    public class C2M_SLAVE_BANISH: PBBase.IPBData
    {
        static PBBase.CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_SLAVE_BANISH()
        {
        }
        #region PBMsgInfo Info
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null) {
            gs_PBMsgInfo = new PBBase.CPBMessageInfo();
            gs_PBMsgInfo.strMsgName = "C2M_SLAVE_BANISH";
            gs_PBMsgInfo.strPkgName = "PackSlave";
            gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SLAVE_BANISH);
            CPBFieldInfo newFldInfo = null;
            // Registered with false as the fourth argument, matching the plain long property
            // below.
            newFldInfo = new CPBFieldInfo(1, "target_cid", false, false, null, typeof(System.Int64), (int)PBBase.PBMSG_DATATYPE.PBDT_INT64, false, false);
            gs_PBMsgInfo.AddFldInfo(newFldInfo);
            gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
        
        #region PBField
        long? _target_cid;
        public long target_cid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if target_cid was never assigned, for example
                // on a freshly constructed instance.
                return _target_cid.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _target_cid = value;
            }
        }

        #endregion
        
    }
}
