#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 取仇人列表
  public class C2PKB_MINERAL_WAR_GET_ENEMY : pb::IPBData {

    public C2PKB_MINERAL_WAR_GET_ENEMY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_GET_ENEMY";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_GET_ENEMY);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
