#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackDragon {

  // 巨龙技能激活(解锁)
  public class C2M_CH_DARGON_SKILL_JIHUO : pb::IPBData {

    public C2M_CH_DARGON_SKILL_JIHUO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   dragon_id = 1
    private System.Nullable<int> _dragon_id;
    public int dragon_id {
      get { return _dragon_id ?? default(int); }
      set { _dragon_id = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackDragon";
          gs_PBMsgInfo.strMsgName = "C2M_CH_DARGON_SKILL_JIHUO";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_CH_DARGON_SKILL_JIHUO);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "dragon_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
