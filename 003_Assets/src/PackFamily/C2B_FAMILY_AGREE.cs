#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 同意加入
  public class C2B_FAMILY_AGREE : pb::IPBData {

    public C2B_FAMILY_AGREE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   agree_cid = 1
    private System.Nullable<int> _agree_cid;
    public int agree_cid {
      get { return _agree_cid ?? default(int); }
      set { _agree_cid = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2B_FAMILY_AGREE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_AGREE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "agree_cid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
