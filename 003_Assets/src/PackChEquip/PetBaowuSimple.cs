#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackChEquip {

  // 宝物（简要）
  public class PetBaowuSimple : pb::IPBData {

    public PetBaowuSimple(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   level = 1
    private System.Nullable<int> _level;
    public int level {
      get { return _level ?? default(int); }
      set { _level = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackChEquip";
          gs_PBMsgInfo.strMsgName = "PetBaowuSimple";
          gs_PBMsgInfo.tpCreateMsg = typeof(PetBaowuSimple);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "level", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
