#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGang {

  // 拒绝入帮申请
  public class B2C_GANG_REFUSE_APPLY : pb::IPBData {

    public B2C_GANG_REFUSE_APPLY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   applier_cid = 1  申请人
    private System.Nullable<int> _applier_cid;
    public int applier_cid {
      get { return _applier_cid ?? default(int); }
      set { _applier_cid = value; }
    }

    //   gang_id = 2
    private System.Nullable<int> _gang_id;
    public int gang_id {
      get { return _gang_id ?? default(int); }
      set { _gang_id = value; }
    }

    //   gang_title = 3
    private string _gang_title;
    public string gang_title {
      get { return _gang_title; }
      set { _gang_title = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGang";
          gs_PBMsgInfo.strMsgName = "B2C_GANG_REFUSE_APPLY";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_GANG_REFUSE_APPLY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "applier_cid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "gang_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "gang_title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
