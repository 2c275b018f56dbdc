#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackDragon {

  // 巨龙技能加锁
  public class M2C_CH_DRAGON_SKILL_LOCK : pb::IPBData {

    public M2C_CH_DRAGON_SKILL_LOCK(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   ch_dragon = 1
    private ChDragon _ch_dragon;
    public ChDragon ch_dragon {
      get { return _ch_dragon; }
      set { _ch_dragon = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackDragon";
          gs_PBMsgInfo.strMsgName = "M2C_CH_DRAGON_SKILL_LOCK";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_DRAGON_SKILL_LOCK);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "ch_dragon", false, true, ChDragon.GetPBMsgInfo(), typeof(ChDragon), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
