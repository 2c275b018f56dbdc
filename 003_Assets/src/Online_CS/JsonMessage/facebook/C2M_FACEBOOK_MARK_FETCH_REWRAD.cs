/*
 * Describes a fieldless message; GetPBMsgInfo lazily creates its static CPBMessageInfo with the
 * package name, a message name matching the class name exactly, and the type used to create
 * instances.
 */
using PBBase;
namespace PackFacebook {
    public class C2M_FACEBOOK_MARK_FETCH_REWRAD : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo;
        public C2M_FACEBOOK_MARK_FETCH_REWRAD() {
        }
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "C2M_FACEBOOK_MARK_FETCH_REWRAD";
                gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FACEBOOK_MARK_FETCH_REWRAD);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
    }
}
