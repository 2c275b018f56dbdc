/*
 * Message with no fields. Its descriptor, holding only the names and the type, is finished
 * immediately and reused after the first GetPBMsgInfo call.
 */
#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 拒绝加入
  public class B2C_FAMILY_REFUSE : pb::IPBData {

    public B2C_FAMILY_REFUSE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_REFUSE";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_REFUSE);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
