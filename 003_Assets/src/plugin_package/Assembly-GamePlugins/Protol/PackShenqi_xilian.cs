/*
 * Describes one record of three Int32 values, id, value and chaos_value, at tags 1 to 3, and
 * one_shenqi uses this description for its tag 3 list. id and value read through Nullable.Value
 * and throw when unset. chaos_value is exposed as Int32? and returns null when absent. The table
 * is built lazily on the first call and then cached statically.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using PBBase;

namespace PackShenqi
{
    public class xilian : PBBase.IPBData
    {
        #region 协议描述
        private static CPBMessageInfo gs_PBMsgInfo;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public xilian()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public CPBMessageInfo GetPBMsgInfo()
        {
            // Built on the first call, often reached through one_shenqi.GetPBMsgInfo. After that,
            // the cached instance is returned.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = ((hz)hz.ib7rudf((Int32)(-330582520))).p57jbjf((Int32)(-329038676), (Int32)(-329781184));
                gs_PBMsgInfo.strPkgName = ((hz)hz.ib7rudf((Int32)(-330582520))).p57jbjf((Int32)(-329038736), (Int32)(-330270472));
                gs_PBMsgInfo.tpCreateMsg = typeof(xilian);
                CPBFieldInfo theFldInfo;
                theFldInfo = new CPBFieldInfo((Int32)1, "id", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // The field name value is matched as written and is registered at tag 2.
                theFldInfo = new CPBFieldInfo((Int32)2, "value", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // Only chaos_value has the second flag true, which matches its Int32? property.
                theFldInfo = new CPBFieldInfo((Int32)3, "chaos_value", false, true, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(theFldInfo);
                // Closes the three-field table.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        #endregion

        private Int32? _id;
        public Int32 id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when id was never assigned.
                return _id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _id = value;
            }
        }

        private Int32? _value;
        public Int32 value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws InvalidOperationException when this field was never assigned.
                return _value.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Inside the setter, value is the incoming parameter, not this property, so this
                // line stores the assigned number. For example, setting value to 7 makes _value
                // hold 7.
                _value = value;
            }
        }

        private Int32? _chaos_value;
        public Int32? chaos_value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns null when chaos_value is absent, so callers must check it before use.
                return _chaos_value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _chaos_value = value;
            }
        }
    }
}
