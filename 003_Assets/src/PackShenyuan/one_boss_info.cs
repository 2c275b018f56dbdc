#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackShenyuan {

  // 圣渊一个首领的状态
  public class one_boss_info : pb::IPBData {

    public one_boss_info(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   is_dead = 1
    private System.Nullable<bool> _is_dead;
    public bool is_dead {
      get { return _is_dead ?? default(bool); }
      set { _is_dead = value; }
    }

    //   timestamp = 2  复活时间
    private System.Nullable<int> _timestamp;
    public int timestamp {
      get { return _timestamp ?? default(int); }
      set { _timestamp = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackShenyuan";
          gs_PBMsgInfo.strMsgName = "one_boss_info";
          gs_PBMsgInfo.tpCreateMsg = typeof(one_boss_info);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "is_dead", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "timestamp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
