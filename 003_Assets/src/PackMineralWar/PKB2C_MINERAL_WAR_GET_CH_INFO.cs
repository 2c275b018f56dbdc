#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 自己的信息
  public class PKB2C_MINERAL_WAR_GET_CH_INFO : pb::IPBData {

    public PKB2C_MINERAL_WAR_GET_CH_INFO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   mcid = 1
    private System.Nullable<int> _mcid;
    public int mcid {
      get { return _mcid ?? default(int); }
      set { _mcid = value; }
    }

    //   gang_uk = 2
    private string _gang_uk;
    public string gang_uk {
      get { return _gang_uk; }
      set { _gang_uk = value; }
    }

    //   city_id = 3
    private System.Nullable<int> _city_id;
    public int city_id {
      get { return _city_id ?? default(int); }
      set { _city_id = value; }
    }

    //   own_mineral = 4  占的矿
    private mineral _own_mineral;
    public mineral own_mineral {
      get { return _own_mineral; }
      set { _own_mineral = value; }
    }

    //   own_page_num = 5
    private System.Nullable<int> _own_page_num;
    public System.Nullable<int> own_page_num {
      get { return _own_page_num; }
      set { _own_page_num = value; }
    }

    //   bx_drop = 6  宝箱掉落
    private baoxiang_drop _bx_drop;
    public baoxiang_drop bx_drop {
      get { return _bx_drop; }
      set { _bx_drop = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_CH_INFO";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_CH_INFO);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "gang_uk", false, true, null, typeof(string), (int)pb::PBMSG_DATATYPE.PBDT_STRING, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "city_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "own_mineral", false, true, mineral.GetPBMsgInfo(), typeof(mineral), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(5, "own_page_num", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(6, "bx_drop", false, true, baoxiang_drop.GetPBMsgInfo(), typeof(baoxiang_drop), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
