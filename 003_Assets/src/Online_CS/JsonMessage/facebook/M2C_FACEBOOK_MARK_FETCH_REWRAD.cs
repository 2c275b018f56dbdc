/*
 * Describes a message without fields, named like the C2M message but with the M2C prefix;
 * GetPBMsgInfo builds its static CPBMessageInfo once and returns the cached instance on every
 * later call.
 */
using PBBase;
namespace PackFacebook {
    public class M2C_FACEBOOK_MARK_FETCH_REWRAD : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo;
        public M2C_FACEBOOK_MARK_FETCH_REWRAD() {
        }
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "M2C_FACEBOOK_MARK_FETCH_REWRAD";
                gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FACEBOOK_MARK_FETCH_REWRAD);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
