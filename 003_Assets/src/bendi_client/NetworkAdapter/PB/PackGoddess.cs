/*
 * Defines paired request (C2M_) and reply (M2C_) message classes for the PBBase framework, each
 * implementing IPBData. Every class has a static GetPBMsgInfo that builds one CPBMessageInfo on
 * its first call and caches it in a static field. The descriptor records the message name, package
 * name, CLR type and one CPBFieldInfo per field, and the field list is closed with
 * AddFldInfoFinished. Replies that carry ChGoddess records nest ChGoddess.GetPBMsgInfo() into
 * their field descriptors. Single ids are stored as nullable ints, while list and table fields
 * start out empty rather than null.
 */
using System;

using System.Collections.Generic;

using System.Collections;


using PBBase;

namespace PackGoddess
{
    /// <summary>
    /// Request with a single int field, id, numbered 1, and a lazily built descriptor.
    /// </summary>
    public class C2M_GODDESS_SPLIT : IPBData
    {
        /// <summary>
        /// Cached descriptor shared by all instances of this class. It stays null until
        /// GetPBMsgInfo first runs, and nothing in this class resets it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo = null;

        /// <summary>
        /// NoInlining stops the JIT from inlining this constructor. Every constructor, accessor and
        /// GetPBMsgInfo in this file carries the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_GODDESS_SPLIT(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Only the first call builds the descriptor. Every later call skips to the final
            // return and gets the cached instance.
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                // The name strings are literals that match the class name and namespace. Renaming
                // the class without editing them would make the descriptor and the type disagree.
                gs_PBMsgInfo.strMsgName = "C2M_GODDESS_SPLIT";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_SPLIT);

                CPBFieldInfo pbFieldInfo;

                // id
                pbFieldInfo = new CPBFieldInfo( 1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // Registers id with number 1, no nested message info, CLR type int, PBDT_INT32,
                // and all four boolean flags false, which is the plain scalar pattern used by
                // every id field here.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                // Comes after the last AddFldInfo call, so any new field must be added above this
                // line.
                gs_PBMsgInfo.AddFldInfoFinished();
                // Returns from inside the branch right after building. The outer return serves the
                // cached calls.
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// A nullable backing field lets an unset id be told apart from 0. It starts as null.
        /// </summary>
        private System.Nullable<int> _id = null;
        /// <summary>
        /// Reading id before any assignment throws InvalidOperationException from Nullable.Value.
        /// Assigning 0 is a valid state distinct from unset.
        /// </summary>
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _id.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_id = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Reply with one nested ChGoddess (split_goddess, number 1) and a repeated ChGoddess list
    /// (new_goddesses, number 2).
    /// </summary>
    public class M2C_GODDESS_SPLIT : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GODDESS_SPLIT(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_GODDESS_SPLIT";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_SPLIT);

                CPBFieldInfo pbFieldInfo;

                // split_goddess
                pbFieldInfo = new CPBFieldInfo( 1, "split_goddess", false, false, ChGoddess.GetPBMsgInfo(), typeof(ChGoddess), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                // split_goddess is message-typed. It passes ChGoddess.GetPBMsgInfo() as nested
                // info together with PBDT_MESSAGE, so building this descriptor also calls into
                // ChGoddess's.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                // new_goddesses
                pbFieldInfo = new CPBFieldInfo( 2, "new_goddesses", true, true, ChGoddess.GetPBMsgInfo(), typeof(List<ChGoddess>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                // new_goddesses calls ChGoddess.GetPBMsgInfo() again, declares List<ChGoddess> and
                // sets the first two flags true. Every list field in this file uses that true,
                // true pattern.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                // Both fields must be registered before this call closes the list.
                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Starts null, so split_goddess reads as null until it is assigned, unlike the list field
        /// below.
        /// </summary>
        private ChGoddess _split_goddess = null;
        public ChGoddess split_goddess
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _split_goddess;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_split_goddess = value;}
        }

        /// <summary>
        /// Starts as an empty list, so a new message can be appended to without a null check. The
        /// setter can still replace it, including with null.
        /// </summary>
        private List<ChGoddess> _new_goddesses = new List<ChGoddess>();
        public List<ChGoddess> new_goddesses
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _new_goddesses;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_new_goddesses = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Same single-id layout as C2M_GODDESS_SPLIT, with its own cached descriptor named
    /// C2M_GODDESS_UPGRADE.
    /// </summary>
    public class C2M_GODDESS_UPGRADE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_GODDESS_UPGRADE(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The lazy build works as in the other classes. This static field is separate, so each
            // message type caches its own descriptor.
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_GODDESS_UPGRADE";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_UPGRADE);

                CPBFieldInfo pbFieldInfo;

                // id
                pbFieldInfo = new CPBFieldInfo( 1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _id = null;
        /// <summary>
        /// The getter throws until a value is set, just as in the split request.
        /// </summary>
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _id.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_id = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Reply pairing a nested ChGoddess (upgrade_goddess, number 1) with a repeated int list
    /// (eated_ids, number 2).
    /// </summary>
    public class M2C_GODDESS_UPGRADE : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GODDESS_UPGRADE(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_GODDESS_UPGRADE";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_UPGRADE);

                CPBFieldInfo pbFieldInfo;

                // upgrade_goddess
                pbFieldInfo = new CPBFieldInfo( 1, "upgrade_goddess", false, false, ChGoddess.GetPBMsgInfo(), typeof(ChGoddess), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                // Registers upgrade_goddess with ChGoddess's nested info and PBDT_MESSAGE, the
                // same shape as split_goddess.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                // eated_ids
                pbFieldInfo = new CPBFieldInfo( 2, "eated_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // eated_ids is a repeated scalar. It has null nested info, List<int> and
                // PBDT_INT32, but the same true, true flags as the repeated message list.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Null until assigned, so check it before dereferencing.
        /// </summary>
        private ChGoddess _upgrade_goddess = null;
        public ChGoddess upgrade_goddess
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _upgrade_goddess;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_upgrade_goddess = value;}
        }

        /// <summary>
        /// Empty by default, so an unfilled reply reads as zero entries rather than null.
        /// </summary>
        private List<int> _eated_ids = new List<int>();
        public List<int> eated_ids
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _eated_ids;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_eated_ids = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Request with the single int id, registered exactly as in the split and upgrade requests.
    /// </summary>
    public class C2M_GODDESS_FOLLOW : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_GODDESS_FOLLOW(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_GODDESS_FOLLOW";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_FOLLOW);

                CPBFieldInfo pbFieldInfo;

                // id
                pbFieldInfo = new CPBFieldInfo( 1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _id = null;
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _id.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_id = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Reply with the same single-id layout as its request. Only the stored names and type differ.
    /// </summary>
    public class M2C_GODDESS_FOLLOW : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GODDESS_FOLLOW(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_GODDESS_FOLLOW";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_FOLLOW);

                CPBFieldInfo pbFieldInfo;

                // id
                pbFieldInfo = new CPBFieldInfo( 1, "id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // Uses the same scalar id registration, so the request and reply descriptors
                // differ only in the name, package and type values set above.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        private System.Nullable<int> _id = null;
        /// <summary>
        /// Like the other id properties, reading before a set throws.
        /// </summary>
        public int id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _id.Value;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_id = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Request carrying only a repeated int list, arr_ids, numbered 1. An empty list is the
    /// default.
    /// </summary>
    public class C2M_GODDESS_GET_FREE_EQUIPS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2M_GODDESS_GET_FREE_EQUIPS(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "C2M_GODDESS_GET_FREE_EQUIPS";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_GODDESS_GET_FREE_EQUIPS);

                CPBFieldInfo pbFieldInfo;

                // arr_ids
                pbFieldInfo = new CPBFieldInfo( 1, "arr_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // arr_ids follows the repeated-scalar pattern: null nested info, List<int>,
                // PBDT_INT32 and flags true, true.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        /// <summary>
        /// Starts empty, so a request built without filling it carries zero ids.
        /// </summary>
        private List<int> _arr_ids = new List<int>();
        public List<int> arr_ids
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _arr_ids;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_arr_ids = value;}
        }

    }
}

namespace PackGoddess
{
    /// <summary>
    /// Reply that repeats arr_ids at number 1 and adds fanhuan_equips at number 2, the only
    /// table-typed field in this file.
    /// </summary>
    public class M2C_GODDESS_GET_FREE_EQUIPS : IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public M2C_GODDESS_GET_FREE_EQUIPS(){}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if( gs_PBMsgInfo == null )
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = "M2C_GODDESS_GET_FREE_EQUIPS";
                gs_PBMsgInfo.strPkgName = "PackGoddess";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_GODDESS_GET_FREE_EQUIPS);

                CPBFieldInfo pbFieldInfo;

                // arr_ids
                pbFieldInfo = new CPBFieldInfo( 1, "arr_ids", true, true, null, typeof(List<int>), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                // Registered exactly like the request's arr_ids field.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                // fanhuan_equips
                pbFieldInfo = new CPBFieldInfo( 2, "fanhuan_equips", false, true, null, typeof(System.Collections.Hashtable), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, true, false);
                // fanhuan_equips differs from the list fields. Its first two flags are false,
                // true, its CLR type is a non-generic Hashtable, and its eighth argument is true,
                // while every other field here passes false. Its data type is still PBDT_INT32.
                gs_PBMsgInfo.AddFldInfo(pbFieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
                return gs_PBMsgInfo;
            }

            return gs_PBMsgInfo;
        }

        private List<int> _arr_ids = new List<int>();
        public List<int> arr_ids
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _arr_ids;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_arr_ids = value;}
        }

        /// <summary>
        /// Hashtable stores keys and values as object, so ints placed in it are boxed and reads
        /// need casts. It starts empty rather than null.
        /// </summary>
        private System.Collections.Hashtable _fanhuan_equips = new System.Collections.Hashtable();
        public System.Collections.Hashtable fanhuan_equips
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {return _fanhuan_equips;}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {_fanhuan_equips = value;}
        }

    }
}
