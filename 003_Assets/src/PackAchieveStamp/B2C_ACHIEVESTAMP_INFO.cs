/*
 * Declares the B2C_ACHIEVESTAMP_INFO message: a list of one_achieve entries plus the ints
 * achieve_value and rank. GetPBMsgInfo builds and caches the descriptor, pulling in one_achieve's
 * descriptor for the list field.
 */
using System;
using System.Collections.Generic;
using PBBase;

namespace PackAchieveStamp
{
    public class B2C_ACHIEVESTAMP_INFO : PBBase.IPBData
    {
        private static CPBMessageInfo gs_PBMsgInfo = null;

        public static CPBMessageInfo GetPBMsgInfo()  {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo ();
                gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
                gs_PBMsgInfo.strMsgName = "B2C_ACHIEVESTAMP_INFO";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_ACHIEVESTAMP_INFO);
                // Calls one_achieve.GetPBMsgInfo during the build, so the child descriptor exists
                // before this one is finished. Only this list field passes true in the two flag
                // slots.
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (1, "achieves", true, true, one_achieve.GetPBMsgInfo(), typeof(List<one_achieve>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (2, "achieve_value", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfo (new CPBFieldInfo (3, "rank", false, false, null, typeof(Int32), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false));
                gs_PBMsgInfo.AddFldInfoFinished ();
            }
            return gs_PBMsgInfo;
        }
        /// <summary>
        /// achieves reads null until assigned. achieve_value and rank throw
        /// InvalidOperationException when read unset.
        /// </summary>
        public List<one_achieve> achieves { get { return _achieves; } set { _achieves = value; } }
        private List<one_achieve> _achieves = null;
        public Int32 achieve_value { get { return _achieve_value.Value; } set { _achieve_value = value; } }
        private System.Nullable<Int32> _achieve_value = null;
        public Int32 rank { get { return _rank.Value; } set { _rank = value; } }
        private System.Nullable<Int32> _rank = null;
    }
}
