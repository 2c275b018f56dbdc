#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackSign {

  // 签到
  public class C2M_SIGN_SIGN : pb::IPBData {

    public C2M_SIGN_SIGN(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackSign";
          gs_PBMsgInfo.strMsgName = "C2M_SIGN_SIGN";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SIGN_SIGN);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
