#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFuzhan {

  // 对阵的一个服
  public class fuzhan_server : pb::IPBData {

    public fuzhan_server(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   srv_name = 1
    private string _srv_name;
    public string srv_name {
      get { return _srv_name; }
      set { _srv_name = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFuzhan";
          gs_PBMsgInfo.strMsgName = "fuzhan_server";
          gs_PBMsgInfo.tpCreateMsg = typeof(fuzhan_server);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "srv_name", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
