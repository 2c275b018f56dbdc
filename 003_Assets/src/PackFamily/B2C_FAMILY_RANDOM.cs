#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 随机推荐家族
  public class B2C_FAMILY_RANDOM : pb::IPBData {

    public B2C_FAMILY_RANDOM(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   num = 1  推荐家族个数
    private System.Nullable<int> _num;
    public int num {
      get { return _num ?? default(int); }
      set { _num = value; }
    }

    //   families = 2
    private List<family_base> _families = new List<family_base>();
    public List<family_base> families {
      get { return _families; }
      set { _families = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_RANDOM";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_RANDOM);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "families", true, true, family_base.GetPBMsgInfo(), typeof(List<family_base>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
