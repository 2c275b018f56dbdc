/*
 * Supplies the PBBase layer with a descriptor for this message type, built once on the first
 * GetPBMsgInfo call and then returned from the static cache.
 */
namespace PackHorseRace {
    public class C2B_HORSE_RACE_ENTRY : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "";
                gs_PBMsgInfo.strMsgName = "";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_HORSE_RACE_ENTRY);
                // Finishes the descriptor without any field entries added.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
