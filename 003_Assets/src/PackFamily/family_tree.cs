#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族树
  public class family_tree : pb::IPBData {

    public family_tree(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   exp = 1  家族树经验
    private System.Nullable<int> _exp;
    public int exp {
      get { return _exp ?? default(int); }
      set { _exp = value; }
    }

    //   cnt = 2  今日浇灌次数
    private System.Nullable<int> _cnt;
    public int cnt {
      get { return _cnt ?? default(int); }
      set { _cnt = value; }
    }

    //   fb = 3
    private family_fb _fb;
    public family_fb fb {
      get { return _fb; }
      set { _fb = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "family_tree";
          gs_PBMsgInfo.tpCreateMsg = typeof(family_tree);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "exp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "cnt", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "fb", false, true, family_fb.GetPBMsgInfo(), typeof(family_fb), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
