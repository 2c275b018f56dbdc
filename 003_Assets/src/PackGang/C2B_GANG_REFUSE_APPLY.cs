#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGang {

  // 拒绝入帮申请
  public class C2B_GANG_REFUSE_APPLY : pb::IPBData {

    public C2B_GANG_REFUSE_APPLY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   applier_cid = 1  申请人
    private System.Nullable<int> _applier_cid;
    public int applier_cid {
      get { return _applier_cid ?? default(int); }
      set { _applier_cid = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGang";
          gs_PBMsgInfo.strMsgName = "C2B_GANG_REFUSE_APPLY";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_REFUSE_APPLY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "applier_cid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
