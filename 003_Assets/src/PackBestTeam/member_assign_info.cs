#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBestTeam {

  // 决赛一轮的成员安排
  public class member_assign_info : pb::IPBData {

    public member_assign_info(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   round_num = 1  轮次
    private System.Nullable<int> _round_num;
    public int round_num {
      get { return _round_num ?? default(int); }
      set { _round_num = value; }
    }

    //   unique_keys = 2  上场成员
    private List<string> _unique_keys = new List<string>();
    public List<string> unique_keys {
      get { return _unique_keys; }
      set { _unique_keys = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBestTeam";
          gs_PBMsgInfo.strMsgName = "member_assign_info";
          gs_PBMsgInfo.tpCreateMsg = typeof(member_assign_info);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "round_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "unique_keys", true, true, null, typeof(List<string>), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
