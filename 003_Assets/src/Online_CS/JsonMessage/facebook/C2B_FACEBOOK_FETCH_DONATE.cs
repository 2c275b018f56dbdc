/*
 * Describes an empty message with no fields. On its first call GetPBMsgInfo creates a static
 * CPBMessageInfo, sets the names and creation type, and calls AddFldInfoFinished; later calls
 * reuse that object.
 */
using PBBase;
namespace PackFacebook {
    public class C2B_FACEBOOK_FETCH_DONATE : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo;
        public C2B_FACEBOOK_FETCH_DONATE() {
        }
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "C2B_FACEBOOK_FETCH_DONATE";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FACEBOOK_FETCH_DONATE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
