#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGang {

  // 任命帮派职位
  public class C2B_GANG_APPOINT_JOB : pb::IPBData {

    public C2B_GANG_APPOINT_JOB(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   gang_job = 1
    private System.Nullable<int> _gang_job;
    public int gang_job {
      get { return _gang_job ?? default(int); }
      set { _gang_job = value; }
    }

    //   member_cid = 2
    private System.Nullable<int> _member_cid;
    public int member_cid {
      get { return _member_cid ?? default(int); }
      set { _member_cid = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGang";
          gs_PBMsgInfo.strMsgName = "C2B_GANG_APPOINT_JOB";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_APPOINT_JOB);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "gang_job", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "member_cid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
