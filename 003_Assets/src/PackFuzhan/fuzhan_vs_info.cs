#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFuzhan {

  // 一组对阵
  public class fuzhan_vs_info : pb::IPBData {

    public fuzhan_vs_info(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   id = 1
    private System.Nullable<int> _id;
    public int id {
      get { return _id ?? default(int); }
      set { _id = value; }
    }

    //   server1 = 2
    private fuzhan_server _server1;
    public fuzhan_server server1 {
      get { return _server1; }
      set { _server1 = value; }
    }

    //   server2 = 3  轮空时为空
    private fuzhan_server _server2;
    public fuzhan_server server2 {
      get { return _server2; }
      set { _server2 = value; }
    }

    //   results = 4  每场的胜方
    private List<int> _results = new List<int>();
    public List<int> results {
      get { return _results; }
      set { _results = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFuzhan";
          gs_PBMsgInfo.strMsgName = "fuzhan_vs_info";
          gs_PBMsgInfo.tpCreateMsg = typeof(fuzhan_vs_info);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "server1", false, true, fuzhan_server.GetPBMsgInfo(), typeof(fuzhan_server), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "server2", false, true, fuzhan_server.GetPBMsgInfo(), typeof(fuzhan_server), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "results", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
