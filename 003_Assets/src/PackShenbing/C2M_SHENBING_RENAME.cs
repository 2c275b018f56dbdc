#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenbing {

  // 神兵改名
  public class C2M_SHENBING_RENAME : pb::IPBData {

    public C2M_SHENBING_RENAME(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   name = 1
    private string _name;
    public string name {
      get { return _name; }
      set { _name = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenbing";
          gs_PBMsgInfo.strMsgName = "C2M_SHENBING_RENAME";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_SHENBING_RENAME);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "name", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
