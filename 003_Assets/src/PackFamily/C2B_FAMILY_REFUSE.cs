#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 拒绝加入
  public class C2B_FAMILY_REFUSE : pb::IPBData {

    public C2B_FAMILY_REFUSE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   refuse_cids = 1  拒绝加入列表
    private List<int> _refuse_cids = new List<int>();
    public List<int> refuse_cids {
      get { return _refuse_cids; }
      set { _refuse_cids = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2B_FAMILY_REFUSE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_REFUSE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "refuse_cids", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
