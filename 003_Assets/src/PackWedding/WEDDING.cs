/*
 * Describes six wedding-related message classes to a field-driven serialization layer. Each class
 * keeps its values in private backing fields and, on first request, builds a static CPBMessageInfo
 * that records a package name, a message name, the class type to create and one CPBFieldInfo per
 * field. Two classes have no fields, two carry uint values, and two carry WeddingApply and
 * WeddingGift data. For the last two, the nested types' descriptors come from their own
 * GetPBMsgInfo while the outer one is built. Each descriptor is cached in its class's
 * gs_PBMsgInfo, fields are added in ascending order, and AddFldInfoFinished is called last.
 */
namespace PackWedding
{
	using PBBase;
    
    
    /// <summary>
    /// B2C_WEDDING_GET_APPLIES
    /// </summary>
    public class B2C_WEDDING_GET_APPLIES : IPBData
    {
        
        /// <summary>
        /// Cached descriptor shared by every instance; it stays null until GetPBMsgInfo first runs
        /// and is never reset by this class.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Starts null, since the constructor allocates nothing, so readers must handle a null list
        /// as well as an empty one.
        /// </summary>
        private global::System.Collections.Generic.List<WeddingApply> _applies;
        
        /// <summary>
        /// Same null-until-assigned behaviour as _applies.
        /// </summary>
        private global::System.Collections.Generic.List<WeddingGift> _gift;
        
        /// <summary>
        /// Nullable, so an unset flag (null) stays distinct from an explicit false; the property
        /// exposes the bool? unchanged.
        /// </summary>
        private bool? _all_notpermit;

        private bool? _all_permit;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_WEDDING_GET_APPLIES()
        {
        }

        /// <summary>
        /// 获取消息内部信息
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Lazy build: only the first call enters this block, and every later call goes
            // straight to returning the cached object.
            if ((B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo == null))
            {
                // The new object is stored in the static field first and then filled in place by
                // the calls below.
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo = new CPBMessageInfo();
                // The package name id 190686 is the same in all six classes here, so they share
                // one package name.
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192388);
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_GET_APPLIES);
                // Field 1 pairs the applies list with WeddingApply's descriptor, and calling
                // WeddingApply.GetPBMsgInfo here builds that nested descriptor first if it does
                // not exist yet. The first boolean is true for both list fields and false for the
                // two bool fields below, matching whether the declared type is a List.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(72368), true, true, WeddingApply.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<WeddingApply>), 21, false, false);
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192438), true, true, WeddingGift.GetPBMsgInfo(), typeof(global::System.Collections.Generic.List<WeddingGift>), 21, false, false);
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Fields 3 and 4 pass no nested descriptor (null) and register plain bool even
                // though their backing fields are bool?. They pass 17 where the two message fields
                // pass 21.
                fldInfo = new CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192450), false, true, null, typeof(bool), 17, false, false);
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(4, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192480), false, true, null, typeof(bool), 17, false, false);
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // Runs only after all four AddFldInfo calls, so the descriptor is finalised with
                // the full field set.
                B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo.AddFldInfoFinished();
            }
            // Returns the cached instance, so every caller receives the same descriptor object.
            CPBMessageInfo info = B2C_WEDDING_GET_APPLIES.gs_PBMsgInfo;
            return info;
        }
        
        /// <summary>
        /// applies对象
        /// </summary>
        public global::System.Collections.Generic.List<WeddingApply> applies
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Plain passthrough: returns the stored reference, which may be null, without
                // copying the list.
                return this._applies;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Stores the reference itself, so later changes the caller makes to that list are
                // visible through this property.
                this._applies = value;
            }
        }
        
        /// <summary>
        /// gift对象
        /// </summary>
        public global::System.Collections.Generic.List<WeddingGift> gift
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._gift;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._gift = value;
            }
        }
        
        /// <summary>
        /// all_notpermit对象
        /// </summary>
        public bool? all_notpermit
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when nothing was set, unlike the uint properties in C2B_WEDDING_OPT
                // and C2B_WEDDING_ENTRY, which unwrap with .Value.
                return this._all_notpermit;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Accepts null, which clears the flag back to the unset state rather than setting
                // false.
                this._all_notpermit = value;
            }
        }
        
        /// <summary>
        /// all_permit对象
        /// </summary>
        public bool? all_permit
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._all_permit;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._all_permit = value;
            }
        }
    }
    
    /// <summary>
    /// B2C_WEDDING_GET_APPLIES_UPDATE
    /// </summary>
    public class B2C_WEDDING_GET_APPLIES_UPDATE : IPBData
    {
        
        /// <summary>
        /// Separate cache from the one in B2C_WEDDING_GET_APPLIES; each class builds and keeps its
        /// own descriptor.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Holds a single WeddingApply rather than a list, under the same name as the list field in
        /// B2C_WEDDING_GET_APPLIES.
        /// </summary>
        private WeddingApply _applies;
        
        private WeddingGift _gift;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_WEDDING_GET_APPLIES_UPDATE()
        {
        }

        /// <summary>
        /// 获取消息内部信息
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Same lazy, build-once pattern as B2C_WEDDING_GET_APPLIES.GetPBMsgInfo.
            if ((B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo == null))
            {
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192504);
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_GET_APPLIES_UPDATE);
                // Reuses the field name ids 72368 and 192438 from B2C_WEDDING_GET_APPLIES. Here
                // the declared types are single WeddingApply and WeddingGift objects and the first
                // boolean is false, so each field holds one object instead of a list.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(72368), false, true, WeddingApply.GetPBMsgInfo(), typeof(WeddingApply), 21, false, false);
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192438), false, true, WeddingGift.GetPBMsgInfo(), typeof(WeddingGift), 21, false, false);
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // There are no bool fields in this message, so it is finalised right after fields
                // 1 and 2.
                B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo info = B2C_WEDDING_GET_APPLIES_UPDATE.gs_PBMsgInfo;
            return info;
        }
        
        /// <summary>
        /// applies对象
        /// </summary>
        public WeddingApply applies
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Returns null until a value is assigned, because the constructor leaves the field
                // unset.
                return this._applies;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._applies = value;
            }
        }
        
        /// <summary>
        /// gift对象
        /// </summary>
        public WeddingGift gift
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._gift;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._gift = value;
            }
        }
    }
    
    /// <summary>
    /// C2B_WEDDING_OPT
    /// </summary>
    public class C2B_WEDDING_OPT : IPBData
    {
        
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable backing store behind a plain uint property, so an unset value is only noticed
        /// when it is read.
        /// </summary>
        private uint? _type;
        
        /// <summary>
        /// List of uint that starts null like the other lists in this file.
        /// </summary>
        private global::System.Collections.Generic.List<uint> _cid;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_WEDDING_OPT()
        {
        }

        /// <summary>
        /// 获取消息内部信息
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if ((C2B_WEDDING_OPT.gs_PBMsgInfo == null))
            {
                C2B_WEDDING_OPT.gs_PBMsgInfo = new CPBMessageInfo();
                C2B_WEDDING_OPT.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                C2B_WEDDING_OPT.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192568);
                C2B_WEDDING_OPT.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_OPT);
                // type is registered with both booleans false and no nested descriptor, the same
                // pattern as weding_id. Both of those properties unwrap a nullable with .Value.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(39012), false, false, null, typeof(uint), 16, false, false);
                C2B_WEDDING_OPT.gs_PBMsgInfo.AddFldInfo(fldInfo);
                // cid is the only list of a primitive here: no nested descriptor is passed, and
                // the element type comes from List<uint>.
                fldInfo = new CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23464), true, true, null, typeof(global::System.Collections.Generic.List<uint>), 16, false, false);
                C2B_WEDDING_OPT.gs_PBMsgInfo.AddFldInfo(fldInfo);
                C2B_WEDDING_OPT.gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo info = C2B_WEDDING_OPT.gs_PBMsgInfo;
            return info;
        }
        
        /// <summary>
        /// type对象
        /// </summary>
        public uint type
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Reading before any assignment throws InvalidOperationException, because
                // Nullable<uint>.Value requires HasValue; there is no fallback to 0.
                return this._type.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Any assignment, including 0, sets HasValue, so the getter succeeds after the
                // first write.
                this._type = value;
            }
        }
        
        /// <summary>
        /// cid对象
        /// </summary>
        public global::System.Collections.Generic.List<uint> cid
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this._cid;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._cid = value;
            }
        }
    }
    
    /// <summary>
    /// B2C_WEDDING_OPT
    /// </summary>
    public class B2C_WEDDING_OPT : IPBData
    {
        
        /// <summary>
        /// Cache for a message that has no fields, so only its names and type are recorded.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_WEDDING_OPT()
        {
        }

        /// <summary>
        /// 获取消息内部信息
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if ((B2C_WEDDING_OPT.gs_PBMsgInfo == null))
            {
                B2C_WEDDING_OPT.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_WEDDING_OPT.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                B2C_WEDDING_OPT.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192602);
                B2C_WEDDING_OPT.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_OPT);
                // AddFldInfoFinished runs with no AddFldInfo calls before it, so the message is
                // finalised with an empty field set.
                B2C_WEDDING_OPT.gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo info = B2C_WEDDING_OPT.gs_PBMsgInfo;
            return info;
        }
    }
    
    /// <summary>
    /// B2C_WEDDING_BEGIN
    /// </summary>
    public class B2C_WEDDING_BEGIN : IPBData
    {
        
        /// <summary>
        /// Same field-less pattern as B2C_WEDDING_OPT, with its own separate cache.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public B2C_WEDDING_BEGIN()
        {
        }

        /// <summary>
        /// 获取消息内部信息
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if ((B2C_WEDDING_BEGIN.gs_PBMsgInfo == null))
            {
                B2C_WEDDING_BEGIN.gs_PBMsgInfo = new CPBMessageInfo();
                B2C_WEDDING_BEGIN.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                B2C_WEDDING_BEGIN.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192636);
                B2C_WEDDING_BEGIN.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_WEDDING_BEGIN);
                // Finalised with no fields, like B2C_WEDDING_OPT.
                B2C_WEDDING_BEGIN.gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo info = B2C_WEDDING_BEGIN.gs_PBMsgInfo;
            return info;
        }
    }
    
    /// <summary>
    /// C2B_WEDDING_ENTRY
    /// </summary>
    public class C2B_WEDDING_ENTRY : IPBData
    {
        
        private static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Nullable store behind a non-nullable uint property, as with _type in C2B_WEDDING_OPT.
        /// </summary>
        private uint? _weding_id;
        
        /// <summary>
        /// 默认构造函数
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public C2B_WEDDING_ENTRY()
        {
        }

        /// <summary>
        /// 获取消息内部信息
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if ((C2B_WEDDING_ENTRY.gs_PBMsgInfo == null))
            {
                C2B_WEDDING_ENTRY.gs_PBMsgInfo = new CPBMessageInfo();
                C2B_WEDDING_ENTRY.gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190686);
                C2B_WEDDING_ENTRY.gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(192674);
                C2B_WEDDING_ENTRY.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_WEDDING_ENTRY);
                // The only field: a uint with both booleans false and no nested descriptor, the
                // same arguments as type in C2B_WEDDING_OPT apart from its name id.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(190852), false, false, null, typeof(uint), 16, false, false);
                C2B_WEDDING_ENTRY.gs_PBMsgInfo.AddFldInfo(fldInfo);
                C2B_WEDDING_ENTRY.gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo info = C2B_WEDDING_ENTRY.gs_PBMsgInfo;
            return info;
        }
        
        /// <summary>
        /// weding_id对象
        /// </summary>
        public uint weding_id
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when read before any assignment, while an
                // explicitly set 0 reads back normally.
                return this._weding_id.Value;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this._weding_id = value;
            }
        }
    }
}
