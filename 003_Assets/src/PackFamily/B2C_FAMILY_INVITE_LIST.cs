#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 受邀列表
  public class B2C_FAMILY_INVITE_LIST : pb::IPBData {

    public B2C_FAMILY_INVITE_LIST(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   invites = 1
    private List<invite_family> _invites = new List<invite_family>();
    public List<invite_family> invites {
      get { return _invites; }
      set { _invites = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_INVITE_LIST";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_INVITE_LIST);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "invites", true, true, invite_family.GetPBMsgInfo(), typeof(List<invite_family>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
