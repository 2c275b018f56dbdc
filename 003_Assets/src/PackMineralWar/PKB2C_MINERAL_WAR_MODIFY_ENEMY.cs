#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 删除仇人或设置已复仇
  public class PKB2C_MINERAL_WAR_MODIFY_ENEMY : pb::IPBData {

    public PKB2C_MINERAL_WAR_MODIFY_ENEMY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   is_del = 1
    private System.Nullable<bool> _is_del;
    public bool is_del {
      get { return _is_del ?? default(bool); }
      set { _is_del = value; }
    }

    //   mcid = 2
    private System.Nullable<int> _mcid;
    public int mcid {
      get { return _mcid ?? default(int); }
      set { _mcid = value; }
    }

    //   enemies = 3
    private List<enemy> _enemies = new List<enemy>();
    public List<enemy> enemies {
      get { return _enemies; }
      set { _enemies = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_MODIFY_ENEMY";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_MODIFY_ENEMY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "is_del", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "enemies", true, true, enemy.GetPBMsgInfo(), typeof(List<enemy>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
