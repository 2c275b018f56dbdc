/*
 * Pairs a zhen_yin_id with its score and describes that pair as a two-field message. GetPBMsgInfo
 * builds the message's schema once and caches it in a static field.
 */
using UnityEngine;
using PBBase;

namespace PackShenBeiWar {
    public class ShenBeiZhenYinScore : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo; 
        public static CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenBeiWar";
                gs_PBMsgInfo.strMsgName = "ShenBeiZhenYinScore";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenBeiZhenYinScore);
                CPBFieldInfo stFldInfo;
                // Tags 1 and 2 both use the int type with PBDT_INT32, matching the two
                // Nullable<int> backing fields below.
                stFldInfo = new CPBFieldInfo(1, "zhen_yin_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(2, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int zhen_yin_id {
            // Reading zhen_yin_id or score before it is set throws InvalidOperationException,
            // because the getter takes .Value of a null Nullable<int>.
            get { return _zhen_yin_id.Value; }
            set { _zhen_yin_id = value; }
        }

        public int score {
            get { return _score.Value; }
            set { _score = value; }
        }

        private System.Nullable<int> _zhen_yin_id;
        private System.Nullable<int> _score;
    }

}
