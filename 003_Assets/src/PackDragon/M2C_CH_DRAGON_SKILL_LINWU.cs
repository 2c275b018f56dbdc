#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackDragon {

  // 巨龙技能灵悟的结果
  public class M2C_CH_DRAGON_SKILL_LINWU : pb::IPBData {

    public M2C_CH_DRAGON_SKILL_LINWU(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   is_error = 1  失败
    private System.Nullable<bool> _is_error;
    public bool is_error {
      get { return _is_error ?? default(bool); }
      set { _is_error = value; }
    }

    //   ch_dragon = 2  灵悟后的巨龙
    private ChDragon _ch_dragon;
    public ChDragon ch_dragon {
      get { return _ch_dragon; }
      set { _ch_dragon = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackDragon";
          gs_PBMsgInfo.strMsgName = "M2C_CH_DRAGON_SKILL_LINWU";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_DRAGON_SKILL_LINWU);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "is_error", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "ch_dragon", false, true, ChDragon.GetPBMsgInfo(), typeof(ChDragon), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
