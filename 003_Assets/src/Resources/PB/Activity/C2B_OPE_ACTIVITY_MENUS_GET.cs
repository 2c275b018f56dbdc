/*
 * Describes a message with a single int field and holds its value; the descriptor is built on the
 * first GetPBMsgInfo call and reused after.
 */
using System;

namespace PackOpeActivity
{
    public class C2B_OPE_ACTIVITY_MENUS_GET : global::PBBase.IPBData
    {
        private static global::PBBase.CPBMessageInfo gs_PBMsgInfo = null;
        public C2B_OPE_ACTIVITY_MENUS_GET()
        {
        }

        public static global::PBBase.CPBMessageInfo GetPBMsgInfo()
        {
            if (gs_PBMsgInfo == null)
            {
                gs_PBMsgInfo = new global::PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(138832);
                gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(135318);
                gs_PBMsgInfo.tpCreateMsg = typeof(global::PackOpeActivity.C2B_OPE_ACTIVITY_MENUS_GET);

                global::PBBase.CPBFieldInfo fldInfo = null;

                // Field 1 uses the same name argument and type as field 1 of
                // B2C_OPE_ACTIVITY_MENUS_GET, so both messages share the number and name for this
                // value.
                fldInfo = new global::PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15880), false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }

            return gs_PBMsgInfo;
        }

        private int? _last_updated = null;
        public int last_updated
        {
            // Reading before a set throws InvalidOperationException, because the nullable backing
            // field holds no value.
            get { return _last_updated.Value; }
            set { _last_updated = value; }
        }
    }

}
