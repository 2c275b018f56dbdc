#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 打了保护或被保护的玩家后的数据
  public class PKB2C_MINERAL_WAR_GET_ENEMY_DATA : pb::IPBData {

    public PKB2C_MINERAL_WAR_GET_ENEMY_DATA(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   ch_detail = 1  矿主
    private PackArena.ChArenaDetail _ch_detail;
    public PackArena.ChArenaDetail ch_detail {
      get { return _ch_detail; }
      set { _ch_detail = value; }
    }

    //   helper_ch_detail = 2  保护者
    private PackArena.ChArenaDetail _helper_ch_detail;
    public PackArena.ChArenaDetail helper_ch_detail {
      get { return _helper_ch_detail; }
      set { _helper_ch_detail = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_ENEMY_DATA";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_ENEMY_DATA);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "ch_detail", false, true, PackArena.ChArenaDetail.GetPBMsgInfo(), typeof(PackArena.ChArenaDetail), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "helper_ch_detail", false, true, PackArena.ChArenaDetail.GetPBMsgInfo(), typeof(PackArena.ChArenaDetail), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
