#pragma warning disable 1591, 0612, 3021

using System.Collections;
using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族副本结束
  public class M2C_FAMILY_SUBLINE_FIN : pb::IPBData {

    public M2C_FAMILY_SUBLINE_FIN(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   is_win = 1
    private System.Nullable<bool> _is_win;
    public bool is_win {
      get { return _is_win ?? default(bool); }
      set { _is_win = value; }
    }

    //   time_long = 2  用时
    private System.Nullable<int> _time_long;
    public int time_long {
      get { return _time_long ?? default(int); }
      set { _time_long = value; }
    }

    //   rewards = 3  奖励 装备id->数量
    private Hashtable _rewards = new Hashtable();
    public Hashtable rewards {
      get { return _rewards; }
      set { _rewards = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "M2C_FAMILY_SUBLINE_FIN";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_SUBLINE_FIN);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "is_win", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "time_long", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "rewards", false, true, null, typeof(Hashtable), (int)pb::PBMSG_DATATYPE.PBDT_INT32, true, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
