#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 家族副本玩法2
  public class subline_game2 : pb::IPBData {

    public subline_game2(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   sides = 1
    private List<game2_side> _sides = new List<game2_side>();
    public List<game2_side> sides {
      get { return _sides; }
      set { _sides = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "subline_game2";
          gs_PBMsgInfo.tpCreateMsg = typeof(subline_game2);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "sides", true, true, game2_side.GetPBMsgInfo(), typeof(List<game2_side>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
