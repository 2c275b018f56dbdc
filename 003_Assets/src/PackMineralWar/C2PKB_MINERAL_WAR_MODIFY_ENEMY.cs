#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 删除仇人或设置已复仇
  public class C2PKB_MINERAL_WAR_MODIFY_ENEMY : pb::IPBData {

    public C2PKB_MINERAL_WAR_MODIFY_ENEMY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   mcid = 1
    private System.Nullable<int> _mcid;
    public int mcid {
      get { return _mcid ?? default(int); }
      set { _mcid = value; }
    }

    //   is_del = 2
    private System.Nullable<bool> _is_del;
    public bool is_del {
      get { return _is_del ?? default(bool); }
      set { _is_del = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_MODIFY_ENEMY";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_MODIFY_ENEMY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "is_del", false, true, null, typeof(bool), (int)pb::PBMSG_DATATYPE.PBDT_BOOL, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
