#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 搜索家族的结果
  public class B2C_FAMILY_FAMILY_SEARCH : pb::IPBData {

    public B2C_FAMILY_FAMILY_SEARCH(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   families = 1
    private List<family_base> _families = new List<family_base>();
    public List<family_base> families {
      get { return _families; }
      set { _families = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_FAMILY_SEARCH";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_FAMILY_SEARCH);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "families", true, true, family_base.GetPBMsgInfo(), typeof(List<family_base>), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
