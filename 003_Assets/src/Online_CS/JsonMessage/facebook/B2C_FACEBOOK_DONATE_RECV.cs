/*
 * Describes a message carrying one nested donate_info as field number 1, typed as a message. Its
 * metadata is built lazily into a static field on the first GetPBMsgInfo call and reused
 * afterwards.
 */
using PBBase;
namespace PackFacebook {
    public class B2C_FACEBOOK_DONATE_RECV : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo;
        private donate_info _donates;
        public B2C_FACEBOOK_DONATE_RECV() {
        }
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                // donate_info.GetPBMsgInfo runs here, so the nested type's metadata exists before
                // this field is registered.
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "donates", false, false, global::PackFacebook.donate_info.GetPBMsgInfo(), typeof(global::PackFacebook.donate_info), (int)PBBase.PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_DONATE_RECV";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_DONATE_RECV);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public donate_info donates {
            get {
                // Returns null when donates was never assigned.
                return _donates;
            }
            set {
                _donates = value;
            }
        }
    }
}
