#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 获取我的家族
  public class B2C_FAMILY_GET_MY_FAMILY : pb::IPBData {

    public B2C_FAMILY_GET_MY_FAMILY(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   my_family = 1  没有家族时为空
    private family _my_family;
    public family my_family {
      get { return _my_family; }
      set { _my_family = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_GET_MY_FAMILY";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_GET_MY_FAMILY);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "my_family", false, true, family.GetPBMsgInfo(), typeof(family), (int)pb::PBMSG_DATATYPE.PBDT_MESSAGE, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
