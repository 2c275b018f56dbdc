#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 移动(驻扎)成功
  public class M2C_MINERAL_WAR_MOVE : pb::IPBData {

    public M2C_MINERAL_WAR_MOVE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "M2C_MINERAL_WAR_MOVE";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_MINERAL_WAR_MOVE);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
