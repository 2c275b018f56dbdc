#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackBianshen {

  // 变身装备升级
  public class C2M_BIANSHEN_ZB_UPGRADE : pb::IPBData {

    public C2M_BIANSHEN_ZB_UPGRADE(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   suit_id = 1
    private System.Nullable<int> _suit_id;
    public int suit_id {
      get { return _suit_id ?? default(int); }
      set { _suit_id = value; }
    }

    //   pos = 2
    private System.Nullable<int> _pos;
    public int pos {
      get { return _pos ?? default(int); }
      set { _pos = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackBianshen";
          gs_PBMsgInfo.strMsgName = "C2M_BIANSHEN_ZB_UPGRADE";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2M_BIANSHEN_ZB_UPGRADE);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "suit_id", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          fieldInfo = new pb::CPBFieldInfo(2, "pos", false, true, null, typeof(int), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
