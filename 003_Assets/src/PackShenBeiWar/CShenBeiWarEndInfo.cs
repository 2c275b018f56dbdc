/*
 * Holds one player's end-of-battle record together with the message schema that describes it.
 * GetPBMsgInfo builds that schema on the first call and returns the cached object afterwards. Each
 * int field sits in a Nullable<int> backing field, so "not set" is a separate state from 0. The
 * public int getters read .Value, so reading a field that was never assigned throws
 * InvalidOperationException. String fields return null when unset.
 */
using UnityEngine;
using PBBase;

namespace PackShenBeiWar {
    public class ShenBeiWarEndInfo : IPBData {
        /// <summary>
        /// Built on the first GetPBMsgInfo call and shared by every instance; later calls return
        /// this same object without rebuilding it.
        /// </summary>
        private static CPBMessageInfo gs_PBMsgInfo; 
        public static CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackShenBeiWar";
                gs_PBMsgInfo.strMsgName = "ShenBeiWarEndInfo";
                gs_PBMsgInfo.tpCreateMsg = typeof(ShenBeiWarEndInfo);
                CPBFieldInfo stFldInfo;
                // Each field is registered with its tag number, a name string equal to the
                // property name below, its C# type and its data type code. Tags run 1 to 8 in
                // declaration order, and a new CPBFieldInfo is created for each field before it is
                // added.
                stFldInfo = new CPBFieldInfo(1, "unique_key", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(2, "prof", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(3, "nick", false, false, null, typeof(string), (int)PBBase.PBMSG_DATATYPE.PBDT_STRING, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(4, "score", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(5, "killedtotal", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(6, "shenbei_big", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(7, "shenbei_small", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                stFldInfo = new CPBFieldInfo(8, "rank", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(stFldInfo);
                // Runs only after all eight fields have been added, so the schema is complete
                // before it is returned.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public string unique_key {
            get { return _unique_key; }
            set { _unique_key = value; }
        }

        public int prof {
            // The setter stores a non-null Nullable<int>. The getter throws
            // InvalidOperationException while _prof is still null, and the other int properties
            // behave the same way.
            get { return _prof.Value; }
            set { _prof = value; }
        }

        public string nick {
            get { return _nick; }
            set { _nick = value; }
        }

        public int score {
            get { return _score.Value; }
            set { _score = value; }
        }

        public int killedtotal {
            get { return _killedtotal.Value; }
            set { _killedtotal = value; }
        }

        public int shenbei_big {
            get { return _shenbei_big.Value; }
            set { _shenbei_big = value; }
        }

        public int shenbei_small {
            get { return _shenbei_small.Value; }
            set { _shenbei_small = value; }
        }

        public int rank {
            get { return _rank.Value; }
            set { _rank = value; }
        }

        /// <summary>
        /// The strings stay plain references and are null until assigned, while the int fields use
        /// Nullable&lt;int&gt; to record whether a value was ever set.
        /// </summary>
        private string _unique_key;
        private System.Nullable<int> _prof;
        private string _nick;
        private System.Nullable<int> _score;
        private System.Nullable<int> _killedtotal;
        private System.Nullable<int> _shenbei_big;
        private System.Nullable<int> _shenbei_small;
        private System.Nullable<int> _rank;
    }

}
