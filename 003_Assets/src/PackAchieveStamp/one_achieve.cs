#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackAchieveStamp {

  // 一条成就印记
  public class one_achieve : pb::IPBData {

    public one_achieve(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   achieve_id = 1
    private System.Nullable<int> _achieve_id;
    public int achieve_id {
      get { return _achieve_id ?? default(int); }
      set { _achieve_id = value; }
    }

    //   achieve_lv = 2
    private System.Nullable<int> _achieve_lv;
    public int achieve_lv {
      get { return _achieve_lv ?? default(int); }
      set { _achieve_lv = value; }
    }

    //   has_get_reward = 3
    private System.Nullable<bool> _has_get_reward;
    public bool has_get_reward {
      get { return _has_get_reward ?? default(bool); }
      set { _has_get_reward = value; }
    }

    //   score = 4
    private System.Nullable<int> _score;
    public int score {
      get { return _score ?? default(int); }
      set { _score = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackAchieveStamp";
          gs_PBMsgInfo.strMsgName = "one_achieve";
          gs_PBMsgInfo.tpCreateMsg = typeof(one_achieve);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "achieve_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "achieve_lv", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "has_get_reward", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "score", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
