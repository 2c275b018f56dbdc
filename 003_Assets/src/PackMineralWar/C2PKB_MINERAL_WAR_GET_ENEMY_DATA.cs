#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 取打过的玩家的数据
  public class C2PKB_MINERAL_WAR_GET_ENEMY_DATA : pb::IPBData {

    public C2PKB_MINERAL_WAR_GET_ENEMY_DATA(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_GET_ENEMY_DATA";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_GET_ENEMY_DATA);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
