#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 可邀请的好友
  public class B2C_FAMILY_FRIEND_LIST : pb::IPBData {

    public B2C_FAMILY_FRIEND_LIST(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    //   cids = 1  好友角色id
    private List<int> _cids = new List<int>();
    public List<int> cids {
      get { return _cids; }
      set { _cids = value; }
    }

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "B2C_FAMILY_FRIEND_LIST";
          gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_FRIEND_LIST);
          pb::CPBFieldInfo fieldInfo;
          fieldInfo = new pb::CPBFieldInfo(1, "cids", true, true, null, typeof(List<int>), (int)pb::PBMSG_DATATYPE.PBDT_INT32, false, false);
          gs_PBMsgInfo.AddFldInfo(fieldInfo);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
