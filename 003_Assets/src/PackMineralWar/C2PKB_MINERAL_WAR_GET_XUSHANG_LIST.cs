#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 取悬赏列表
  public class C2PKB_MINERAL_WAR_GET_XUSHANG_LIST : pb::IPBData {

    public C2PKB_MINERAL_WAR_GET_XUSHANG_LIST(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   update_timestamp = 1  本地列表的时间
    private System.Nullable<int> _update_timestamp;
    public int update_timestamp {
      get { return _update_timestamp ?? default(int); }
      set { _update_timestamp = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "C2PKB_MINERAL_WAR_GET_XUSHANG_LIST";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_MINERAL_WAR_GET_XUSHANG_LIST);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "update_timestamp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
