#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGang {

  // 取消加入帮派的申请
  public class C2B_GANG_DELETE_JOIN_APPLY : pb::IPBData {

    public C2B_GANG_DELETE_JOIN_APPLY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   gang_id = 1
    private System.Nullable<int> _gang_id;
    public int gang_id {
      get { return _gang_id ?? default(int); }
      set { _gang_id = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGang";
          gs_PBMsgInfo.strMsgName = "C2B_GANG_DELETE_JOIN_APPLY";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_DELETE_JOIN_APPLY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "gang_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
