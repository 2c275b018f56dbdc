/*
 * Describes a message whose single field is the int32 build_level, field number 1. GetPBMsgInfo
 * fills a static CPBMessageInfo on its first call and returns that same instance on every later
 * call.
 */
using System;
using PBBase;
namespace PackFacebook {
    public class B2C_FACEBOOK_BUILD_UPGRADE : IPBData {
        private static CPBMessageInfo gs_PBMsgInfo;
        private int? _build_level;
        public B2C_FACEBOOK_BUILD_UPGRADE() {
        }
        public static CPBMessageInfo GetPBMsgInfo() {
            if(gs_PBMsgInfo == null) {
                gs_PBMsgInfo = new CPBMessageInfo();
                CPBFieldInfo fldInfo = new CPBFieldInfo(1, "build_level", false, false, null, typeof(int), (int)PBBase.PBMSG_DATATYPE.PBDT_INT32, false, false);
                gs_PBMsgInfo.AddFldInfo(fldInfo);
                gs_PBMsgInfo.strPkgName = "PackFacebook";
                gs_PBMsgInfo.strMsgName = "B2C_FACEBOOK_BUILD_UPGRADE";
                gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FACEBOOK_BUILD_UPGRADE);
                gs_PBMsgInfo.AddFldInfoFinished();
            }
            return gs_PBMsgInfo;
        }
        public int build_level {
            get {
                // Value on the null backing field throws InvalidOperationException if build_level
                // is read before it was ever set.
                return _build_level.Value;
            }
            set {
                _build_level = value;
            }
        }
    }
}
