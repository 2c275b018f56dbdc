/*
 * Describes a message that carries an integer sort_id and a nested LianXuVCDayAward record, and
 * holds one instance's values. GetPBMsgInfo fills a static descriptor on its first call and reuses
 * it afterwards. That first call also runs LianXuVCDayAward.GetPBMsgInfo to attach the nested
 * descriptor to field 2.
 */
using System;
using System.Runtime.CompilerServices;
using PBBase;

namespace PackLianXuVC
{
    public class M2C_LIANXU_V_C_TOTAL_AWARD : IPBData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public M2C_LIANXU_V_C_TOTAL_AWARD()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static CPBMessageInfo GetPBMsgInfo()
        {
            // Built only while gs_PBMsgInfo is null; every later call returns the cached
            // descriptor unchanged.
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new CPBMessageInfo();
                CPBFieldInfo fieldInfo;
                gs_PBMsgInfo.strPkgName = "PackLianXuVC";
                gs_PBMsgInfo.strMsgName = "M2C_LIANXU_V_C_TOTAL_AWARD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_LIANXU_V_C_TOTAL_AWARD);

                fieldInfo = new CPBFieldInfo(1, "sort_id", false, false, null, typeof(int), 12, false, false);

                gs_PBMsgInfo.AddFldInfo(fieldInfo);

                // The nested message's descriptor is obtained here, before field 2 is registered,
                // and AddFldInfoFinished follows only after this last field.
                fieldInfo = new CPBFieldInfo(2, "awards", false, false, LianXuVCDayAward.GetPBMsgInfo(), typeof(LianXuVCDayAward), 21, false, false);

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
                // Reading sort_id before it is set throws InvalidOperationException from
                // Nullable<int>.Value.
                return _sort_id.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _sort_id = new Nullable<int>(value);
            }
        }

        public LianXuVCDayAward awards
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // awards is a plain reference: it reads as null when unset and never throws.
                return _awards;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _awards = value;
            }
        }

        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private Nullable<int> _sort_id;
        private LianXuVCDayAward _awards;
    }

}
