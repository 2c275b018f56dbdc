#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 修改宣言
  public class C2B_FAMILY_CHANGE_NOTICE : pb::IPBData {

    public C2B_FAMILY_CHANGE_NOTICE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   notice = 1
    private string _notice;
    public string notice {
      get { return _notice; }
      set { _notice = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2B_FAMILY_CHANGE_NOTICE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_CHANGE_NOTICE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "notice", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
