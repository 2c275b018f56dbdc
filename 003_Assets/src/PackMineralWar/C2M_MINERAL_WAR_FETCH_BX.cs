#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 去城里拿宝箱
  public class C2M_MINERAL_WAR_FETCH_BX : pb::IPBData {

    public C2M_MINERAL_WAR_FETCH_BX(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   dst_city_id = 1
    private System.Nullable<int> _dst_city_id;
    public int dst_city_id {
      get { return _dst_city_id ?? default(int); }
      set { _dst_city_id = value; }
    }

    //   distance = 2
    private System.Nullable<int> _distance;
    public int distance {
      get { return _distance ?? default(int); }
      set { _distance = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "C2M_MINERAL_WAR_FETCH_BX";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_MINERAL_WAR_FETCH_BX);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "dst_city_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "distance", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
