/*
 * Holds a toplist message made of a list of HorseRaceToplist entries plus two int values.
 * GetPBMsgInfo builds a descriptor once, maps field numbers 1 to 3 onto these properties, and
 * nests the entry type's own descriptor for the list.
 */
using System.Collections.Generic;
namespace PackHorseRace {
    public class B2C_HORSE_RACE_TOPLIST : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;
        private List<HorseRaceToplist> _data;
        private System.Nullable<int> _award_my_num;
        private System.Nullable<int> _my_rank;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "";
                gs_PBMsgInfo.strMsgName = "";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HORSE_RACE_TOPLIST);
                // Passing HorseRaceToplist.GetPBMsgInfo() here means building this descriptor also
                // builds and caches the entry descriptor if it does not exist yet.
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(1, "data", true, true, HorseRaceToplist.GetPBMsgInfo(), typeof(List<HorseRaceToplist>), 21, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(2, "award_my_num", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfo(new PBBase.CPBFieldInfo(3, "my_rank", false, false, null, typeof(int), 12, false, false));
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }

        public List<HorseRaceToplist> data {
            get {
                // The list is stored by reference as assigned and stays null until someone sets
                // it.
                return _data;
            }
            set {
                _data = value;
            }
        }
        public int award_my_num {
            get {
                // Reading Value on an unset nullable throws InvalidOperationException, so
                // award_my_num must be set or decoded before it is read.
                return _award_my_num.Value;
            }
            set {
                // Wrapping the value in a nullable lets an explicit 0 be told apart from never
                // set.
                _award_my_num = new System.Nullable<int>(value);
            }
        }
        public int my_rank {
            get {
                // Same rule as award_my_num: reading my_rank before it is set throws.
                return _my_rank.Value;
            }
            set {
                _my_rank = new System.Nullable<int>(value);
            }
        }
    }
}
