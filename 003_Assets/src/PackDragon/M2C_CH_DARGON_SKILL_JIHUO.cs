/*
 * Message with no fields. On its first call, GetPBMsgInfo records the package name, the message
 * name and the type, closes the descriptor at once with AddFldInfoFinished, and keeps it in
 * gs_PBMsgInfo for later calls.
 */
#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackDragon {

  // 巨龙技能激活(解锁)
  public class M2C_CH_DARGON_SKILL_JIHUO : pb::IPBData {

    public M2C_CH_DARGON_SKILL_JIHUO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackDragon";
          gs_PBMsgInfo.strMsgName = "M2C_CH_DARGON_SKILL_JIHUO";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_CH_DARGON_SKILL_JIHUO);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
