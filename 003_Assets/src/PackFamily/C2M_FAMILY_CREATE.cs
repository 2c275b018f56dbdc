#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 创建家族
  public class C2M_FAMILY_CREATE : pb::IPBData {

    public C2M_FAMILY_CREATE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   type = 1  家族树类型
    private System.Nullable<int> _type;
    public int type {
      get { return _type ?? default(int); }
      set { _type = value; }
    }

    //   title = 2  家族名
    private string _title;
    public string title {
      get { return _title; }
      set { _title = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2M_FAMILY_CREATE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_FAMILY_CREATE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "type", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "title", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
