/*
 * Supplies the PBBase layer with a descriptor for this message type, built on the first
 * GetPBMsgInfo call and cached in a static field for later calls.
 */
namespace PackHorseRace {
    public class B2C_HORSE_RACE_ENTRY : PBBase.IPBData {
        private static PBBase.CPBMessageInfo gs_PBMsgInfo;

        public static PBBase.CPBMessageInfo GetPBMsgInfo() {
            if (gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new PBBase.CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "";
                gs_PBMsgInfo.strMsgName = "";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_HORSE_RACE_ENTRY);
                // No field entries are registered before this finishing call.
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
