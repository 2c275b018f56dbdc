/*
 * Defines a GET_INFO request and reply and a RELIVE request, each pairing nullable backing fields
 * with a cached CPBMessageInfo. GetPBMsgInfo builds the descriptor on its first call and sets
 * package name, message name and creating type. It then registers fields in ascending number and
 * calls AddFldInfoFinished; all three types pass the same package argument. Fields registered with
 * true as the fourth argument are exposed as nullable or reference properties that return null
 * when unset. The others read through Value and throw InvalidOperationException when unset.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;
using mVjiDBJbRPt2wl7USA;
using JLSGUbWRWlHBPFk832;

namespace PackRelive
{
    public class C2M_RELIVE_GET_INFO : PBBase.IPBData
    {
        /// <summary>
        /// A message with no fields still gets its own cached descriptor, created on the first
        /// GetPBMsgInfo call.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo;

        #region fields
        #endregion
        #region methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_RELIVE_GET_INFO() { UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149416);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149440);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RELIVE_GET_INFO);
                // Called even though no field was added, keeping the same build sequence as the
                // types that have fields.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion
    }

    public class M2C_RELIVE_GET_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        #region fields
        /// <summary>
        /// Field 1; its property unwraps with Value, so reading it before assignment throws.
        /// </summary>
        System.Nullable<uint> _normal_relive_expire;
        /// <summary>
        /// Fields 2 and 3 stay null when never assigned, and their properties pass that null
        /// through to the caller.
        /// </summary>
        System.Nullable<uint> _force_relive_expire;
        System.Nullable<bool> _is_2_zombie;
        #endregion
        #region methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_RELIVE_GET_INFO() { UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149416);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149482);
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RELIVE_GET_INFO);
                // Field 1 passes false as the fourth argument, matching its non-nullable property,
                // while fields 2 and 3 pass true and expose nullable properties.
                CPBFieldInfo info = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149524), false, false, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                info = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149568), false, true, null, typeof(uint), 16, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // Across these files each property type pairs with its own seventh argument: int
                // 12, uint 16, bool 17, string 20, list 21. A field whose type changes needs this
                // argument changed with it.
                info = new CPBFieldInfo(3, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149610), false, true, null, typeof(bool), 17, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public uint normal_relive_expire
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reading before a value is set throws InvalidOperationException, for example on a
                // reply where field 1 was never assigned.
                return _normal_relive_expire.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _normal_relive_expire = value;
            }
        }
        public uint? force_relive_expire
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null rather than throwing when no value was set, so callers check
                // HasValue before using it.
                return _force_relive_expire;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _force_relive_expire = value;
            }
        }
        public bool? is_2_zombie
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _is_2_zombie;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _is_2_zombie = value;
            }
        }
        #endregion
    }

    public class C2M_RELIVE_RELIVE : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo;

        #region fields
        System.Nullable<int> _relive_type_id;
        /// <summary>
        /// Starts null; the token property returns whatever was assigned, including null.
        /// </summary>
        string _token;
        #endregion
        #region methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_RELIVE_RELIVE() { UNrqlvEiaD5r6WCLZt.gUitOZHzgl7Lt(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149416);
                gs_PBMsgInfo.strMsgName = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149636);
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_RELIVE_RELIVE);
                // relive_type_id is field 1 and follows the Value-reading pattern, so it must be
                // set before its getter is used.
                CPBFieldInfo info = new CPBFieldInfo(1, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149674), false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                // token is field 2, a string registered with true as the fourth argument, like the
                // other properties here that may return null.
                info = new CPBFieldInfo(2, sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(149706), false, true, null, typeof(string), 20, false, false);
                gs_PBMsgInfo.AddFldInfo(info);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int relive_type_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException if read before the setter has assigned a type
                // id.
                return _relive_type_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _relive_type_id = value;
            }
        }
        public string token
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _token;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _token = value;
            }
        }
        #endregion
    }
}
