/*
 * Message with no fields. On the first GetPBMsgInfo call it records only its package name, message
 * name and type, finishes the descriptor and caches it for reuse.
 */
#pragma warning disable 1591, 0612, 3021

using System.Collections.Generic;
using pb = global::PBBase;
namespace PackFamily {

  // 获取可邀请的好友
  public class C2B_FAMILY_FRIEND_LIST : pb::IPBData {

    public C2B_FAMILY_FRIEND_LIST(){}

    private static pb::CPBMessageInfo gs_PBMsgInfo;

    public static pb::CPBMessageInfo GetPBMsgInfo() {
        if (gs_PBMsgInfo == null) {
          gs_PBMsgInfo = new pb::CPBMessageInfo();
          gs_PBMsgInfo.strPkgName = "PackFamily";
          gs_PBMsgInfo.strMsgName = "C2B_FAMILY_FRIEND_LIST";
          gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FAMILY_FRIEND_LIST);
          gs_PBMsgInfo.AddFldInfoFinished();
        }

        return gs_PBMsgInfo;
    }
  }
}
