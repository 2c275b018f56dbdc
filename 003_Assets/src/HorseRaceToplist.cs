/*
 * Describes one toplist entry with six fields numbered 1 to 6: rank, nick, award_num, gang_id,
 * gang_title and gcid. GetPBMsgInfo builds the descriptor once and caches it in a static field,
 * and B2C_HORSE_RACE_TOPLIST nests it for its data list. The value-type fields are backed by
 * nullables, so an unset field can be told apart from zero.
 */
namespace PackHorseRace {
    public class HorseRaceToplist : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private System.Nullable<int> _rank;
        private string _nick;
        private System.Nullable<long> _award_num;
        private System.Nullable<int> _gang_id;
        private string _gang_title;
        private System.Nullable<ulong> _gcid;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "";
                gs_PBMsgInfo.strMsgName = "";
                gs_PBMsgInfo.tpCreateMsg = typeof(HorseRaceToplist);
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "rank", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "award_num", false, false, null, typeof(long), 13, false, false));
                // gang_id and gang_title are the only entry fields registered with the fourth
                // argument set to true.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(4, "gang_id", false, true, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(5, "gang_title", false, true, null, typeof(string), 20, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(6, "gcid", false, false, null, typeof(ulong), 19, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public int rank {
            get {
                // Throws InvalidOperationException if rank was never set, because it reads Value
                // on an empty nullable.
                return _rank.Value;
            }
            set {
                _rank = new System.Nullable<int>(value);
            }
        }
        public string nick {
            get {
                // A string field needs no nullable wrapper; it simply returns null while unset.
                return _nick;
            }
            set {
                _nick = value;
            }
        }
        public long award_num {
            get {
                // award_num uses a long backing field and throws like rank when it is unset.
                return _award_num.Value;
            }
            set {
                _award_num = new System.Nullable<long>(value);
            }
        }
        public System.Nullable<int> gang_id {
            get {
                // Unlike rank or award_num, this is exposed as a nullable, so callers can check
                // HasValue instead of hitting an exception, and assigning null clears it.
                return _gang_id;
            }
            set {
                _gang_id = value;
            }
        }
        public string gang_title {
            get {
                return _gang_title;
            }
            set {
                _gang_title = value;
            }
        }
        public ulong gcid {
            get {
                // Same throw-if-unset rule as rank; ulong holds the full unsigned 64-bit range.
                return _gcid.Value;
            }
            set {
                _gcid = new System.Nullable<ulong>(value);
            }
        }
    }
}
