#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族副本里的人数
  public class M2C_FAMILY_SUBLINE_MEMBER_NUM : pb::IPBData {

    public M2C_FAMILY_SUBLINE_MEMBER_NUM(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   num = 1
    private System.Nullable<int> _num;
    public int num {
      get { return _num ?? default(int); }
      set { _num = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "M2C_FAMILY_SUBLINE_MEMBER_NUM";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_SUBLINE_MEMBER_NUM);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
