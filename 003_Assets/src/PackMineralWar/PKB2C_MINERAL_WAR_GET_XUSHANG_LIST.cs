#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackMineralWar {

  // 矿战: 悬赏列表
  public class PKB2C_MINERAL_WAR_GET_XUSHANG_LIST : pb::IPBData {

    public PKB2C_MINERAL_WAR_GET_XUSHANG_LIST(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   xuanshangs = 1
    private List<xuanshanglin> _xuanshangs = new List<xuanshanglin>();
    public List<xuanshanglin> xuanshangs {
      get { return _xuanshangs; }
      set { _xuanshangs = value; }
    }

    //   accept_xs_mcid = 2  已接的悬赏
    private System.Nullable<int> _accept_xs_mcid;
    public int accept_xs_mcid {
      get { return _accept_xs_mcid ?? default(int); }
      set { _accept_xs_mcid = value; }
    }

    //   xsing_mcid = 3  我设的悬赏
    private System.Nullable<int> _xsing_mcid;
    public int xsing_mcid {
      get { return _xsing_mcid ?? default(int); }
      set { _xsing_mcid = value; }
    }

    //   update_timestamp = 4
    private System.Nullable<int> _update_timestamp;
    public int update_timestamp {
      get { return _update_timestamp ?? default(int); }
      set { _update_timestamp = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackMineralWar";
          gs_PBMsgInfo.strMsgName = "PKB2C_MINERAL_WAR_GET_XUSHANG_LIST";
          gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_MINERAL_WAR_GET_XUSHANG_LIST);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "xuanshangs", true, true, xuanshanglin.GetPBMsgInfo(), typeof(List<xuanshanglin>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "accept_xs_mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(3, "xsing_mcid", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(4, "update_timestamp", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
