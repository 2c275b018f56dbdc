#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBianshen {

  // 变身的状态
  public class M2C_BIANSHEN_GET_INFO : pb::IPBData {

    public M2C_BIANSHEN_GET_INFO(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   bianshen = 1  变身套装
    private List<bianshen_suit> _bianshen = new List<bianshen_suit>();
    public List<bianshen_suit> bianshen {
      get { return _bianshen; }
      set { _bianshen = value; }
    }

    //   used_suit_id = 2  在用的套装
    private System.Nullable<int> _used_suit_id;
    public int used_suit_id {
      get { return _used_suit_id ?? default(int); }
      set { _used_suit_id = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBianshen";
          gs_PBMsgInfo.strMsgName = "M2C_BIANSHEN_GET_INFO";
          gs_PBMsgInfo.tpCreateMsg = typeof(M2C_BIANSHEN_GET_INFO);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "bianshen", true, true, bianshen_suit.GetPBMsgInfo(), typeof(List<bianshen_suit>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "used_suit_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
