#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 一页的矿
  public class PKB2C_MINERAL_WAR_GET_MINERAS_INFO : pb::IPBData {

    public PKB2C_MINERAL_WAR_GET_MINERAS_INFO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   city_id = 1
    private System.Nullable<int> _city_id;
    public int city_id {
      get { return _city_id ?? default(int); }
      set { _city_id = value; }
    }

    //   page_num = 2
    private System.Nullable<int> _page_num;
    public int page_num {
      get { return _page_num ?? default(int); }
      set { _page_num = value; }
    }

    //   minerals = 3
    private List<mineral> _minerals = new List<mineral>();
    public List<mineral> minerals {
      get { return _minerals; }
      set { _minerals = value; }
    }

    //   modify_timestamp = 4
    private System.Nullable<uint> _modify_timestamp;
    public uint modify_timestamp {
      get { return _modify_timestamp ?? default(uint); }
      set { _modify_timestamp = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_MINERAS_INFO";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_MINERAS_INFO);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "city_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "page_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "minerals", true, true, mineral.GetPBMsgInfo(), typeof(List<mineral>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "modify_timestamp", false, true, null, typeof(uint), (int)pb::PBMSG_DATATYPE.PBDT_UINT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
