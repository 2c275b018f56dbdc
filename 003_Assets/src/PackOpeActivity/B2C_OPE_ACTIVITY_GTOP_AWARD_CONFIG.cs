/*
 * Holds a message's optional integer sort_id and a list of OpeActGlobalRankDef entries.
 * GetPBMsgInfo lazily builds one shared field table that describes both fields to the PBBase
 * layer.
 */
using System.Collections.Generic;
using PBBase;

namespace PackOpeActivity {
    public class B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo = null;
        private int? _sort_id;
        private List<OpeActGlobalRankDef> _rank_def;

        public B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG() {
        }

        #region Methods

        public static CPBMessageInfo GetPBMsgInfo() {
            CPBMessageInfo pbData;
            // The table is built only on the first call. Later calls return the same cached
            // instance.
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackOpeActivity";
                gs_PBMsgInfo.strMsgName = "B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG";
                gs_PBMsgInfo.tpCreateMsg = typeof (B2C_OPE_ACTIVITY_GTOP_AWARD_CONFIG);
                CPBFieldInfo tmpFldInfo = new CPBFieldInfo(1, "sort_id", false, false, null,
                    typeof (int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);

                // Field 2 embeds the rank definition's own message info, so nested entries are
                // described by that type's table.
                tmpFldInfo = new CPBFieldInfo(2, "rank_def", true, true,
                    OpeActGlobalRankDef.GetPBMsgInfo(),
                    typeof (List<OpeActGlobalRankDef>), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(tmpFldInfo);


                // Called once, after both fields are registered.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            pbData = gs_PBMsgInfo;
            return pbData;
        }

        #endregion


        public int sort_id {
            // Reading before any assignment throws InvalidOperationException, because the nullable
            // backing field has no value.
            get { return _sort_id.Value; }
            set { _sort_id = value; }
        }

        public List<OpeActGlobalRankDef> rank_def {
            get { return _rank_def; }
            set { _rank_def = value; }
        }
    }
}
