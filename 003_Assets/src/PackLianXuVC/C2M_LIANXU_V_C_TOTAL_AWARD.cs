/*
 * Describes a two-integer message, sort_id and total_day_num, to the PBBase serializer and holds
 * one instance's values. GetPBMsgInfo builds the field table into one static descriptor that every
 * instance shares. Each instance keeps its two values in nullable backing fields, and the
 * properties unwrap them.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLianXuVC
{
    public class C2M_LIANXU_V_C_TOTAL_AWARD : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public C2M_LIANXU_V_C_TOTAL_AWARD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // The descriptor is built only while gs_PBMsgInfo is null; later calls skip this block
            // and return the cached object.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                CPBFieldInfo fieldInfo;
                gs_PBMsgInfo.strPkgName = "PackLianXuVC";
                gs_PBMsgInfo.strMsgName = "C2M_LIANXU_V_C_TOTAL_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_LIANXU_V_C_TOTAL_AWARD);

                // Fields are added in ascending field-number order, and AddFldInfoFinished is
                // called only after the last one.
                fieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                fieldInfo = new CPBFieldInfo(2, "total_day_num", false, false, null, typeof(int), 12, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        public int sort_id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Nullable<int>.Value throws InvalidOperationException if sort_id was never
                // assigned, so reading it before setting it throws rather than returning 0.
                return _sort_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _sort_id = new Nullable<int>(value);
            }
        }

        public int total_day_num
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _total_day_num.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _total_day_num = new Nullable<int>(value);
            }
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        /// <summary>
        /// Both backing fields start as null on a new instance and stay that way until their
        /// setters run.
        /// </summary>
        private Nullable<int> _sort_id;
        private Nullable<int> _total_day_num;
    }

}
