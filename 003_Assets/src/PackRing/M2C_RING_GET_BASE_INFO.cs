/*
 * Defines a message class with four integers (level, tupostatus, jinglian_level, jinglian_exp) and
 * two integer lists (active_indexes, jlconf). GetPBMsgInfo builds a shared descriptor that
 * registers them under package "PackRing" as fields 1 to 6, in declaration order. The integer
 * fields hold no value until they are assigned. The list fields start as empty lists and are
 * returned by reference.
 */
using System.Collections.Generic;
using PBBase;
using System.Runtime.CompilerServices;

namespace PackRing
{
    public class M2C_RING_GET_BASE_INFO : IPBData
    {
        static CPBMessageInfo gs_PBMsgInfo;

        /// <summary>
        /// Starts empty, so reading level before it is set makes .Value throw
        /// InvalidOperationException; tupostatus, jinglian_level and jinglian_exp work the same
        /// way.
        /// </summary>
        int? _level = new int?();
        public int level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._level.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._level = value;
            }
        }

        /// <summary>
        /// Begins as an empty list rather than null. The getter hands back this same list, so items
        /// added through active_indexes change the message directly, while the setter replaces the
        /// whole list.
        /// </summary>
        List<int> _active_indexes = new List<int>();
        public List<int> active_indexes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._active_indexes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._active_indexes = value;
            }
        }

        int? _tupostatus = new int?();
        public int tupostatus
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._tupostatus.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._tupostatus = value;
            }
        }

        int? _jinglian_level = new int?();
        public int jinglian_level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._jinglian_level.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._jinglian_level = value;
            }
        }

        int? _jinglian_exp = new int?();
        public int jinglian_exp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._jinglian_exp.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._jinglian_exp = value;
            }
        }

        /// <summary>
        /// Like active_indexes, jlconf is created empty and exposed by reference.
        /// </summary>
        List<int> _jlconf = new List<int>();
        public List<int> jlconf
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._jlconf;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._jlconf = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_RING_GET_BASE_INFO()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is filled only on the first call; later calls return the cached
            // object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackRing";
                gs_PBMsgInfo.strMsgName = "M2C_RING_GET_BASE_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_RING_GET_BASE_INFO);
                CPBFieldInfo fieldInfo;
                fieldInfo = new CPBFieldInfo(1, "level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Both list fields pass true for the two boolean arguments, whereas the integer
                // fields pass false, and they declare their type as List<int>.
                fieldInfo = new CPBFieldInfo(2, "active_indexes", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(3, "tupostatus", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(4, "jinglian_level", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(5, "jinglian_exp", false, false, null, typeof(int), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                fieldInfo = new CPBFieldInfo(6, "jlconf", true, true, null, typeof(List<int>), 12, false, false);
                gs_PBMsgInfo.AddFldInfo(fieldInfo);
                // Close the field list only after all six fields have been added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            CPBMessageInfo cPBMessageInfo = gs_PBMsgInfo;
            return cPBMessageInfo;
        }
    }
}
