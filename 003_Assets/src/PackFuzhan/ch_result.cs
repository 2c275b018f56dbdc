#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFuzhan {

  // 跨服战里一个角色的战果
  public class ch_result : pb::IPBData {

    public ch_result(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   prof = 1  职业
    private System.Nullable<int> _prof;
    public int prof {
      get { return _prof ?? default(int); }
      set { _prof = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFuzhan";
          gs_PBMsgInfo.strMsgName = "ch_result";
          gs_PBMsgInfo.tpCreateMsg = typeof(ch_result);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "prof", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(2, "nick", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(3, "kill_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfo(new pb::CPBFieldInfo(4, "score", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false));
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }

    public string nick { get { return _nick; } set { _nick = value; } }
    private string _nick;

    public int kill_num { get { return _kill_num ?? default(int); } set { _kill_num = value; } }
    private System.Nullable<int> _kill_num;

    public int score { get { return _score ?? default(int); } set { _score = value; } }
    private System.Nullable<int> _score;
  }
}
