#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShootActivity {

  // 通用射击活动：请求靶子信息
  public class C2M_SHOOT_ACTIVITY_COMMON_SHOOT_INFO : pb::IPBData {

    public C2M_SHOOT_ACTIVITY_COMMON_SHOOT_INFO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   act_type = 1  活动类型
    private System.Nullable<int> _act_type;
    public int act_type {
      get { return _act_type ?? default(int); }
      set { _act_type = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShootActivity";
          gs_PBMsgInfo.strMsgName = "C2M_SHOOT_ACTIVITY_COMMON_SHOOT_INFO";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHOOT_ACTIVITY_COMMON_SHOOT_INFO);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "act_type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
