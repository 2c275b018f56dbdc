#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFuzhan {

  // 跨服战一方的战果
  public class battle_result : pb::IPBData {

    public battle_result(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   srv_name = 1
    private string _srv_name;
    public string srv_name {
      get { return _srv_name; }
      set { _srv_name = value; }
    }

    //   score = 2
    private System.Nullable<int> _score;
    public int score {
      get { return _score ?? default(int); }
      set { _score = value; }
    }

    //   zhenying = 3
    private System.Nullable<int> _zhenying;
    public int zhenying {
      get { return _zhenying ?? default(int); }
      set { _zhenying = value; }
    }

    //   results = 4
    private List<ch_result> _results = new List<ch_result>();
    public List<ch_result> results {
      get { return _results; }
      set { _results = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFuzhan";
          gs_PBMsgInfo.strMsgName = "battle_result";
          gs_PBMsgInfo.tpCreateMsg = typeof(battle_result);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "srv_name", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "score", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "zhenying", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "results", true, true, ch_result.GetPBMsgInfo(), typeof(List<ch_result>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
