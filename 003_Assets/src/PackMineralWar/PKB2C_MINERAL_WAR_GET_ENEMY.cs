#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 仇人列表
  public class PKB2C_MINERAL_WAR_GET_ENEMY : pb::IPBData {

    public PKB2C_MINERAL_WAR_GET_ENEMY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   enemies = 1
    private List<enemy> _enemies = new List<enemy>();
    public List<enemy> enemies {
      get { return _enemies; }
      set { _enemies = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_ENEMY";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_ENEMY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "enemies", true, true, enemy.GetPBMsgInfo(), typeof(List<enemy>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
