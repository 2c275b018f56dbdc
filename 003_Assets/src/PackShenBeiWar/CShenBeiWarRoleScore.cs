/*
 * Holds one role's score entry, with its key, rank, nick, score and aoi_id, plus the message
 * schema that describes it. GetPBMsgInfo fills a static CPBMessageInfo on the first call and
 * returns the cached one afterwards. The int properties read nullable backing fields through
 * .Value, so each must be set before it is read.
 */
using UnityEngine;
using PBBase;

namespace PackShenBeiWar {
    public class ShenBeiWarRoleScore : IPBData {
        /// <summary>
        /// Shared by all instances and left null until GetPBMsgInfo first runs.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo; 
        public static CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenBeiWar";
                gs_PBMsgInfo.strMsgName = "ShenBeiWarRoleScore";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenBeiWarRoleScore);
                CPBFieldInfo stFldInfo;
                // unique_key is the only field here registered with the fourth constructor
                // argument set to true. The other four fields pass false, as does every field of
                // ShenBeiWarEndInfo.
                stFldInfo = new CPBFieldInfo(1, "unique_key", false, true, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(2, "rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(3, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(4, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(5, "aoi_id", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Follows tag 5 directly, so all five fields are in place before the schema is
                // finished and cached.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public string unique_key {
            get { return _unique_key; }
            set { _unique_key = value; }
        }

        public int rank {
            // An unset rank makes this getter throw; for example, a new ShenBeiWarRoleScore with
            // only nick assigned fails when rank is read.
            get { return _rank.Value; }
            set { _rank = value; }
        }

        public string nick {
            get { return _nick; }
            set { _nick = value; }
        }

        public int score {
            get { return _score.Value; }
            set { _score = value; }
        }

        public int aoi_id {
            get { return _aoi_id.Value; }
            set { _aoi_id = value; }
        }

        private string _unique_key;
        private System.Nullable<int> _rank;
        private string _nick;
        private System.Nullable<int> _score;
        private System.Nullable<int> _aoi_id;
    }

}
