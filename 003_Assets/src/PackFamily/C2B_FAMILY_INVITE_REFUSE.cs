#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 拒绝家族的邀请
  public class C2B_FAMILY_INVITE_REFUSE : pb::IPBData {

    public C2B_FAMILY_INVITE_REFUSE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   refuse_family_ids = 1  familyid
    private System.Nullable<int> _refuse_family_ids;
    public int refuse_family_ids {
      get { return _refuse_family_ids ?? default(int); }
      set { _refuse_family_ids = value; }
    }

    //   is_all_refuse = 2  是否全部拒绝
    private System.Nullable<bool> _is_all_refuse;
    public bool is_all_refuse {
      get { return _is_all_refuse ?? default(bool); }
      set { _is_all_refuse = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2B_FAMILY_INVITE_REFUSE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_INVITE_REFUSE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "refuse_family_ids", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "is_all_refuse", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
