#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackGuess {

  // 竞猜奖励的一种道具
  public class GuessAward : pb::IPBData {

    public GuessAward(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   equip_id = 1
    private System.Nullable<int> _equip_id;
    public int equip_id {
      get { return _equip_id ?? default(int); }
      set { _equip_id = value; }
    }

    //   equip_num = 2
    private System.Nullable<int> _equip_num;
    public int equip_num {
      get { return _equip_num ?? default(int); }
      set { _equip_num = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackGuess";
          gs_PBMsgInfo.strMsgName = "GuessAward";
          gs_PBMsgInfo.tpCreateMsg = typeof(GuessAward);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "equip_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "equip_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
