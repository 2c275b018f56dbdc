#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 申请列表
  public class B2C_FAMILY_APPLY_LIST : pb::IPBData {

    public B2C_FAMILY_APPLY_LIST(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   applies = 1
    private List<apply> _applies = new List<apply>();
    public List<apply> applies {
      get { return _applies; }
      set { _applies = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_APPLY_LIST";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_APPLY_LIST);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "applies", true, true, apply.GetPBMsgInfo(), typeof(List<apply>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
